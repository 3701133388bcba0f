/*
 * Shows the results of a product export as a modal report: a header with totals, four status
 * filter buttons with a search box, a read-only grid and a footer. The caller fills Items,
 * NazwaSklep, Paczka, DataEksportu and CzasTrwania before showing the form, because Load reads
 * them only once. Load styles the controls, defines the grid columns, writes the counts and binds
 * the first filtered list. Shown then widens the Informacja and Status columns and the form to fit
 * the measured text. Every filter click or search edit rebuilds _filteredItems from Items and
 * rebinds the grid, so the grid never holds rows outside that list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
    public class s_produkty_raport : RadForm
    {
        // ── Model danych ──────────────────────────────────────────────────────

        public class RaportItem
        {
            public string Symbol     { get; set; }
            public string Nazwa      { get; set; }
            /// <summary>Kod statusu: 1=OK, 2=Błąd, 3=Pominięty</summary>
            public int    StatusKod  { get; set; }
            public string Informacja { get; set; }
            public string IdSklepu   { get; set; }
            public string Czas       { get; set; }

            /// <summary>
            /// The grid's "Status" column is bound to this text, and the row formatting, cell
            /// formatting and width measurement all compare against these three exact strings.
            /// Renaming one means changing every one of those places. Any code other than 1 or 2,
            /// for example 0 or 4, displays as "Pominięty". Such an item is not counted in any of
            /// the three header totals, and it appears only under the "all" filter.
            /// </summary>
            public string StatusTekst
            {
                get
                {
                    switch (StatusKod)
                    {
                        case 1: return "OK";
                        case 2: return "Błąd";
                        default: return "Pominięty";
                    }
                }
            }
        }

        // Publiczne właściwości ustawianie przed ShowDialog()
        private List<RaportItem> _items = new List<RaportItem>();
        /// <summary>
        /// Setting this after Load has run does not refresh the header, buttons or grid. Only a
        /// later filter or search change reads it again.
        /// </summary>
        public List<RaportItem> Items
        {
            get { return this._items; }
            set { this._items = value; }
        }
        private string _nazwaSklep = string.Empty;
        public string NazwaSklep
        {
            get { return this._nazwaSklep; }
            set { this._nazwaSklep = value; }
        }
        /// <summary>
        /// Shown in the footer and cut to 48 characters there.
        /// </summary>
        private string _paczka = string.Empty;
        public string Paczka
        {
            get { return this._paczka; }
            set { this._paczka = value; }
        }
        /// <summary>
        /// Defaults to the moment the form object was constructed, unless the caller overrides it.
        /// </summary>
        private DateTime _dataEksportu = DateTime.Now;
        public DateTime DataEksportu
        {
            get { return this._dataEksportu; }
            set { this._dataEksportu = value; }
        }
        /// <summary>
        /// A zero value means the duration part is left out of the header line entirely.
        /// </summary>
        private TimeSpan _czasTrwania;
        public TimeSpan CzasTrwania
        {
            get { return this._czasTrwania; }
            set { this._czasTrwania = value; }
        }

        // Wewnętrzny stan filtra
        private List<RaportItem> _filteredItems = new List<RaportItem>();
        /// <summary>
        /// The values deliberately match RaportItem.StatusKod, so the filter compares them directly
        /// and 0 stands for no status restriction.
        /// </summary>
        private int _aktywnyFiltr = 0; // 0=wszystkie, 1=ok, 2=bledy, 3=pominiete

        // ── Kolory palety ─────────────────────────────────────────────────────

        private static readonly Color ColHeaderBg = Color.FromArgb(24, 24, 37);
        private static readonly Color ColFilterBg = Color.FromArgb(248, 248, 251);
        private static readonly Color ColFooterBg = Color.FromArgb(248, 248, 251);
        private static readonly Color ColRowOk    = Color.FromArgb(243, 255, 246);
        private static readonly Color ColRowBlad  = Color.FromArgb(255, 244, 244);
        private static readonly Color ColRowPom   = Color.FromArgb(255, 252, 235);
        private static readonly Color ColAccentOk  = Color.FromArgb(22, 160, 58);
        private static readonly Color ColAccentBlad= Color.FromArgb(220, 38, 38);
        private static readonly Color ColAccentPom = Color.FromArgb(180, 100, 0);
        private static readonly Color ColBadgeOkBg  = Color.FromArgb(220, 252, 231);
        private static readonly Color ColBadgeOkFg  = Color.FromArgb(14, 120, 46);
        private static readonly Color ColBadgeBladFg= Color.FromArgb(185, 28, 28);
        private static readonly Color ColBadgePomFg = Color.FromArgb(146, 80, 10);

        // ── Konstruktor ───────────────────────────────────────────────────────

        public s_produkty_raport()
        {
            InitializeComponent();
        }

        // ── Inicjalizacja okna ────────────────────────────────────────────────

        private void s_produkty_raport_Load(object sender, EventArgs e)
        {
            // The order matters. The buttons must be styled before their texts are set, the
            // columns must exist before binding, and ZastosujFiltr runs last so that the footer
            // shows the real filtered count.
            UstawWyglad();
            UstawGrid();
            OdswiezNaglowek();
            ZastosujFiltr();
        }

        private void s_produkty_raport_Shown(object sender, EventArgs e)
        {
            // Runs in Shown rather than Load because both methods measure text with CreateGraphics
            // and then grow the already laid-out form. The two width increases add up.
            DopasujKolumneInformacja();
            DopasujKolumneStatus();
        }

        // ── Styl wizualny ─────────────────────────────────────────────────────

        private void UstawWyglad()
        {
            // Nagłówek
            StylizujPanel(this.pnlHeader, ColHeaderBg);
            this.pnlHeader.PanelElement.PanelBorder.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.lblTytul.LabelElement.ForeColor = Color.White;
            this.lblMeta.LabelElement.ForeColor  = Color.FromArgb(170, 170, 190);

            // Pasek filtrów
            StylizujPanel(this.pnlFilters, ColFilterBg);
            this.pnlFilters.PanelElement.PanelBorder.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            // One shape instance is shared by all four filter buttons.
            var shape = new RoundRectShape(6);
            int[] types = { 0, 1, 2, 3 };
            var btnArr = new RadButton[]
            {
                this.btnWszystkie, this.btnOK, this.btnBledy, this.btnPominiete
            };
            for (int i = 0; i < btnArr.Length; i++)
            {
                btnArr[i].ButtonElement.Shape = shape;
                StylizujPrzyciskFiltru(btnArr[i], types[i], false);
            }
            // The loop above styles every button as inactive. This then marks "all" as active,
            // matching the initial _aktywnyFiltr of 0.
            StylizujPrzyciskFiltru(this.btnWszystkie, 0, true);

            // Stopka
            StylizujPanel(this.pnlFooter, ColFooterBg);
            this.pnlFooter.PanelElement.PanelBorder.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            StylizujPrzyciskGlowny(this.btnZamknij, ColHeaderBg, Color.White,
                                   new RoundRectShape(6));
        }

        /// <summary>
        /// Sets both gradient colours to the same value and uses a single solid colour, so the
        /// Telerik panel fill shows a flat colour instead of its themed gradient.
        /// </summary>
        private static void StylizujPanel(RadPanel pnl, Color bg)
        {
            pnl.BackColor                       = bg;
            pnl.PanelElement.PanelFill.BackColor  = bg;
            pnl.PanelElement.PanelFill.BackColor2 = bg;
            pnl.PanelElement.PanelFill.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            pnl.PanelElement.PanelFill.NumberOfColors = 1;
        }

        /// <summary>
        /// For the OK, error and skipped buttons the fill stays the same whether active or not.
        /// Only the border colour and its width (2 when active, 1 when not) mark the active one.
        /// The "all" button instead inverts its fill and text colours and keeps a 1-pixel border.
        /// </summary>
        private static void StylizujPrzyciskFiltru(RadButton btn, int typ, bool aktywny)
        {
            var fill   = btn.ButtonElement.ButtonFillElement;
            var border = btn.ButtonElement.BorderElement;
            fill.GradientStyle    = Telerik.WinControls.GradientStyles.Solid;
            fill.NumberOfColors   = 1;

            switch (typ)
            {
                case 1: // filtr OK
                    fill.BackColor  = fill.BackColor2 = ColBadgeOkBg;
                    border.ForeColor = aktywny ? ColBadgeOkFg : Color.FromArgb(160, 220, 170);
                    border.Width     = aktywny ? 2f : 1f;
                    btn.ButtonElement.ForeColor = ColBadgeOkFg;
                    break;
                case 2: // filtr Błąd
                    fill.BackColor  = fill.BackColor2 = Color.FromArgb(255, 235, 235);
                    border.ForeColor = aktywny ? ColBadgeBladFg : Color.FromArgb(240, 180, 180);
                    border.Width     = aktywny ? 2f : 1f;
                    btn.ButtonElement.ForeColor = ColBadgeBladFg;
                    break;
                case 3: // filtr Pominięte
                    fill.BackColor  = fill.BackColor2 = ColRowPom;
                    border.ForeColor = aktywny ? ColBadgePomFg : Color.FromArgb(220, 200, 140);
                    border.Width     = aktywny ? 2f : 1f;
                    btn.ButtonElement.ForeColor = ColBadgePomFg;
                    break;
                default: // filtr "Wszystkie"
                    fill.BackColor  = fill.BackColor2 = aktywny ? ColHeaderBg : Color.White;
                    border.ForeColor = aktywny ? ColHeaderBg : Color.FromArgb(200, 200, 215);
                    border.Width     = 1f;
                    btn.ButtonElement.ForeColor = aktywny ? Color.White : Color.FromArgb(55, 55, 70);
                    break;
            }
        }

        /// <summary>
        /// Used only for the close button. Giving the border the same colour as the background
        /// makes it blend into the fill.
        /// </summary>
        private static void StylizujPrzyciskGlowny(RadButton btn, Color bg, Color fg, RoundRectShape shape)
        {
            btn.ButtonElement.Shape = shape;
            var fill   = btn.ButtonElement.ButtonFillElement;
            var border = btn.ButtonElement.BorderElement;
            fill.BackColor   = bg;
            fill.BackColor2  = bg;
            fill.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            fill.NumberOfColors = 1;
            border.ForeColor = bg;
            btn.ButtonElement.ForeColor = fg;
        }

        // ── Grid ──────────────────────────────────────────────────────────────

        private void UstawGrid()
        {
            // The grid is display-only. Editing, adding, deleting, grouping and built-in filtering
            // are all turned off, because filtering is done by ZastosujFiltr on the list itself.
            dgvRaport.MasterTemplate.AllowAddNewRow = false;
            dgvRaport.MasterTemplate.AllowEditRow   = false;
            dgvRaport.MasterTemplate.AllowDeleteRow = false;
            dgvRaport.MasterTemplate.EnableGrouping = false;
            dgvRaport.MasterTemplate.EnableFiltering = false;
            dgvRaport.ReadOnly = true;
            dgvRaport.AutoSizeRows = true;
            dgvRaport.MasterTemplate.AutoSizeColumnsMode =
                Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;

            // The third column is named "Status" but bound to the StatusTekst property. Both
            // formatting handlers look cells up by the name "Status", and DopasujKolumneStatus
            // assumes its width of 120.
            dgvRaport.MasterTemplate.Columns.Clear();
            dgvRaport.MasterTemplate.Columns.AddRange(
                new GridViewDataColumn[]
                {
                    new GridViewTextBoxColumn("Symbol")      { HeaderText = "Symbol",      Width = 120, MinWidth = 80 },
                    new GridViewTextBoxColumn("Nazwa")       { HeaderText = "Nazwa",       Width = 320, MinWidth = 100 },
                    new GridViewTextBoxColumn("Status", "StatusTekst") { HeaderText = "Status", Width = 120, MinWidth = 90 },
                    new GridViewTextBoxColumn("Informacja")  { HeaderText = "Informacja",  Width = 220, MinWidth = 120 },
                    new GridViewTextBoxColumn("IDSklepu")    { HeaderText = "ID Sklepu",   Width = 80,  MinWidth = 60 },
                    new GridViewTextBoxColumn("Czas")        { HeaderText = "Czas",        Width = 70,  MinWidth = 60 },
                });

            // Kolorowanie wierszy
            dgvRaport.RowFormatting += DgvRaport_RowFormatting;
            dgvRaport.CellFormatting += DgvRaport_CellFormatting;

            // Kopiowanie Ctrl+C
            dgvRaport.KeyDown += DgvRaport_KeyDown;
        }

        /// <summary>
        /// Telerik reuses row elements as the grid scrolls, so every branch sets DrawFill and
        /// BackColor explicitly. Otherwise a recycled row could keep the previous row's colour.
        /// </summary>
        private void DgvRaport_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            var rowInfo = e.RowElement.RowInfo as GridViewDataRowInfo;
            // Rows that are not data rows, such as header or system rows, get no fill.
            if (rowInfo == null)
            {
                e.RowElement.DrawFill = false;
                return;
            }

            // Reads the displayed status text, not StatusKod, so the colour follows the same
            // strings that StatusTekst produces.
            string wartosc = rowInfo.Cells["Status"]?.Value?.ToString() ?? "";
            Color bg;
            switch (wartosc)
            {
                case "OK":        bg = ColRowOk;   break;
                case "Błąd":      bg = ColRowBlad; break;
                case "Pominięty": bg = ColRowPom;  break;
                default:          bg = Color.Empty; break;
            }

            if (bg == Color.Empty)
            {
                e.RowElement.DrawFill = false;
                e.RowElement.BackColor = Color.Empty;
            }
            else
            {
                e.RowElement.DrawFill = true;
                e.RowElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                e.RowElement.BackColor = bg;
            }
        }

        /// <summary>
        /// Each branch returns once it has styled its column. A cell in any other column, or in
        /// IDSklepu for a row that is not skipped, keeps its default look.
        /// </summary>
        private void DgvRaport_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            var rowInfo = e.Row as GridViewDataRowInfo;
            if (rowInfo == null) return;

            // The status is read once per cell and then used to pick colours in the Status,
            // IDSklepu and Informacja columns.
            string statusCell = rowInfo.Cells["Status"]?.Value?.ToString() ?? "";

            // Kolumna Status — kolorowy tekst bez badge dla stabilności
            if (e.Column.Name == "Status")
            {
                // Only OK gets a filled background. Error and skipped get coloured text only, and
                // the row colour from DgvRaport_RowFormatting shows through.
                if (statusCell == "OK")
                {
                    e.CellElement.DrawFill = true;
                    e.CellElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                    e.CellElement.BackColor = ColBadgeOkBg;
                    e.CellElement.ForeColor = ColBadgeOkFg;
                }
                else if (statusCell == "Błąd")
                {
                    e.CellElement.DrawFill = false;
                    e.CellElement.BackColor = Color.Empty;
                    e.CellElement.ForeColor = ColBadgeBladFg;
                }
                else if (statusCell == "Pominięty")
                {
                    e.CellElement.DrawFill = false;
                    e.CellElement.BackColor = Color.Empty;
                    e.CellElement.ForeColor = ColBadgePomFg;
                }
                else
                {
                    // An unknown status resets both colours so that a reused cell element does not
                    // keep an earlier status colour.
                    e.CellElement.DrawFill = false;
                    e.CellElement.BackColor = Color.Empty;
                    e.CellElement.ForeColor = Color.Empty;
                }
                return;
            }

            // Kolumna IDSklepu — szarość dla pominiętych
            if (e.Column.Name == "IDSklepu" && statusCell == "Pominięty")
            {
                // Only the displayed text changes; the bound value stays as it was. A skipped row
                // shows a grey dash, whatever shop ID it carries.
                e.CellElement.Text      = "—";
                e.CellElement.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                e.CellElement.ForeColor = Color.FromArgb(180, 180, 190);
                return;
            }

            // Kolumna Informacja — pokaż tylko treść przed kropką
            if (e.Column.Name == "Informacja")
            {
                string informacjaCell = rowInfo.Cells["Informacja"]?.Value?.ToString() ?? "";
                // An empty or null message shows a centred grey dash instead of a blank cell.
                if (string.IsNullOrEmpty(informacjaCell))
                {
                    e.CellElement.Text      = "—";
                    e.CellElement.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                    e.CellElement.ForeColor = Color.FromArgb(180, 180, 190);
                    return;
                }
                // Shows only the text before the first dot, for example "Brak ceny. Szczegóły"
                // becomes "Brak ceny". A string that starts with a dot, or has no dot, is shown
                // whole. DopasujKolumneInformacja measures the same shortened text.
                int kropkipos = informacjaCell.IndexOf('.');
                e.CellElement.Text      = kropkipos > 0 ? informacjaCell.Substring(0, kropkipos) : informacjaCell;
                e.CellElement.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
                e.CellElement.ForeColor = (statusCell == "Błąd") ? ColBadgeBladFg
                                        : (statusCell == "Pominięty") ? ColBadgePomFg
                                        : Color.Empty;
            }
        }

        // ── Nagłówek informacyjny ─────────────────────────────────────────────

        private void OdswiezNaglowek()
        {
            // Each total counts exactly one code, so items with codes outside 1 to 3 only appear
            // in the overall Items.Count.
            int ok       = Items.Count(x => x.StatusKod == 1);
            int bledy    = Items.Count(x => x.StatusKod == 2);
            int pominiete= Items.Count(x => x.StatusKod == 3);

            this.lblTytul.Text = "Raport eksportu produktów";

            // The minutes are the whole total minutes, and the seconds are only the seconds part.
            // For example, 125.4 seconds becomes "2m 5s", and 3725 seconds becomes "62m 5s".
            string czasTekst = CzasTrwania.TotalSeconds > 0
                ? $"{(int)CzasTrwania.TotalMinutes}m {CzasTrwania.Seconds}s"
                : string.Empty;

            this.lblMeta.Text =
                $"Sklep: {NazwaSklep}   ·   Data: {DataEksportu:dd.MM.yyyy HH:mm}" +
                (czasTekst.Length > 0 ? $"   ·   Czas: {czasTekst}" : string.Empty) +
                $"   ·   Łącznie: {Items.Count}";

            // These overwrite the "OK", "Błąd" and "Pom." captions set by SetupPill, so the pills
            // show only the numbers and are told apart by colour.
            lblPilOk.Text   = $" {ok} ";
            lblPilBlad.Text = $" {bledy} ";
            lblPilPom.Text  = $" {pominiete} ";

            lblPilOk.BackColor   = ColAccentOk;
            lblPilBlad.BackColor = ColAccentBlad;
            lblPilPom.BackColor  = ColAccentPom;

            // Aktualizuj teksty przycisków filtru z liczbami
            btnWszystkie.Text = $"Wszystkie ({Items.Count})";
            btnOK.Text        = $"OK ({ok})";
            btnBledy.Text     = $"Błędy ({bledy})";
            btnPominiete.Text = $"Pominięte ({pominiete})";

            // At this point during Load, _filteredItems is still empty, so the footer briefly
            // reads "0 z N" until ZastosujFiltr runs and updates it.
            AktualizujStopke();
        }

        private void AktualizujStopke()
        {
            // A path longer than 48 characters keeps its first 48 characters and gets an ellipsis
            // appended, so the footer stays on one line.
            string sciezka = Paczka.Length > 48
                ? Paczka.Substring(0, 48) + "…"
                : Paczka;
            // Shared by the header refresh and the filter, so the shown count always matches the
            // last list built by ZastosujFiltr.
            lblFooter.Text = $"Wyświetlono: {_filteredItems.Count} z {Items.Count}   ·   {sciezka}";
        }

        // ── Filtry i wyszukiwanie ─────────────────────────────────────────────

        private void ZastosujFiltr()
        {
            // The search text is trimmed and lower-cased once. Symbol and Nazwa are lower-cased
            // the same invariant way, so matching ignores case. A null Symbol or Nazwa counts as
            // empty.
            string szukaj = txtSearch.Text.Trim().ToLowerInvariant();

            // The status filter and the search are combined with AND. For example, with filter 2
            // and search "ab", only error items whose symbol or name contains "ab" remain. A blank
            // search keeps every item that passes the status filter.
            _filteredItems = Items
                .Where(x => _aktywnyFiltr == 0 || x.StatusKod == _aktywnyFiltr)
                .Where(x => string.IsNullOrEmpty(szukaj)
                         || (x.Symbol ?? "").ToLowerInvariant().Contains(szukaj)
                         || (x.Nazwa  ?? "").ToLowerInvariant().Contains(szukaj))
                .ToList();

            // Clearing the data source first makes the grid drop its old rows and bind the new
            // list from scratch.
            dgvRaport.DataSource = null;
            dgvRaport.DataSource = new System.Windows.Forms.BindingSource { DataSource = _filteredItems };
            AktualizujStopke();
        }

        /// <summary>
        /// All four buttons are restyled so that exactly one looks active. The filter is then
        /// reapplied with the current search text.
        /// </summary>
        private void UstawAktywnyFiltr(int filtr)
        {
            _aktywnyFiltr = filtr;
            StylizujPrzyciskFiltru(btnWszystkie, 0, filtr == 0);
            StylizujPrzyciskFiltru(btnOK,        1, filtr == 1);
            StylizujPrzyciskFiltru(btnBledy,     2, filtr == 2);
            StylizujPrzyciskFiltru(btnPominiete, 3, filtr == 3);
            ZastosujFiltr();
        }

        // ── Kolumna Status — szerokość dopasowana do treści ──────────────────

        /// <summary>
        /// Mierzy faktyczną szerokość tekstów statusu i ustawia:
        ///  - MinWidth kolumny Status = tekst + odstępy komórki
        ///  - Rozszerza formularz o tę samą różnicę
        /// </summary>
        private void DopasujKolumneStatus()
        {
            // Returns without changes if the column is missing or is not a text column.
            var col = dgvRaport.MasterTemplate.Columns["Status"] as GridViewTextBoxColumn;
            if (col == null) return;

            var font = this.dgvRaport.Font ?? SystemFonts.DefaultFont;
            string[] teksty = { "OK", "Błąd", "Pominięty" };
            int maxBadgeW = 0;

            using (var g = this.CreateGraphics())
            {
                foreach (var t in teksty)
                {
                    // Measures each of the three status captions in the grid font, rounds up, and
                    // keeps the widest.
                    int w = (int)Math.Ceiling(g.MeasureString(t, font).Width);
                    if (w > maxBadgeW) maxBadgeW = w;
                }
            }

            // The 40 and 10 pixels are added on top of the widest caption to give the cell's side
            // space.
            int paddingBadge     = 40;
            int wiedol = 10;
            int minW   = maxBadgeW + paddingBadge + wiedol;
            // This must equal the Width given to the Status column in UstawGrid. The form grows
            // only by the amount beyond it.
            int aktualnaMinW = 120;    // aktualna szerokość kolumny Status

            // For example, a widest caption of 60 pixels gives a minimum of 110, which fits in
            // 120, so nothing changes. A caption of 80 pixels gives 130, so the column and the
            // form each grow by 10 pixels.
            if (minW <= aktualnaMinW) return;

            int delta    = minW - aktualnaMinW;
            col.MinWidth = minW;
            col.Width    = minW;
            this.Width  += delta;
        }

        // ── Kolumna Informacja — szerokość dopasowana do najdłuższej kategorii ──

        private void DopasujKolumneInformacja()
        {
            var col = dgvRaport.MasterTemplate.Columns["Informacja"] as GridViewTextBoxColumn;
            // Nothing is measured for an empty report, so the column keeps its designed width.
            if (col == null || Items.Count == 0) return;

            var font = this.dgvRaport.Font ?? SystemFonts.DefaultFont;
            int maxKategoriaW = 0;

            using (var g = this.CreateGraphics())
            {
                // Measures all of Items, not just the filtered rows, so the width stays the same
                // whatever the active filter or search is.
                foreach (var item in Items)
                {
                    string info = item.Informacja ?? "";
                    int kropkipos = info.IndexOf('.');
                    string kategoria = kropkipos > 0 ? info.Substring(0, kropkipos) : info;
                    // Messages that are empty, or start with a dot, are skipped. If every message
                    // is like that, the width stays 0 and the method returns.
                    if (string.IsNullOrEmpty(kategoria)) continue;
                    int w = (int)Math.Ceiling(g.MeasureString(kategoria, font).Width);
                    if (w > maxKategoriaW) maxKategoriaW = w;
                }
            }

            if (maxKategoriaW == 0) return;

            // 60 pixels of side space are added to the longest shortened message.
            int padding    = 60;
            int minW       = maxKategoriaW + padding;
            // This must equal the Width given to the Informacja column in UstawGrid. For example,
            // a longest text of 200 pixels gives 260, so the column and the form each grow by 40
            // pixels.
            int aktualnaMinW = 220; // aktualna szerokość kolumny Informacja

            if (minW <= aktualnaMinW) return;

            int delta    = minW - aktualnaMinW;
            col.MinWidth = minW;
            col.Width    = minW;
            this.Width  += delta;
        }

        // ── Zdarzenia przycisków i pól ────────────────────────────────────────

        private void btnWszystkie_Click(object sender, EventArgs e) => UstawAktywnyFiltr(0);
        private void btnOK_Click(object sender, EventArgs e)        => UstawAktywnyFiltr(1);
        private void btnBledy_Click(object sender, EventArgs e)     => UstawAktywnyFiltr(2);
        private void btnPominiete_Click(object sender, EventArgs e) => UstawAktywnyFiltr(3);

        private void DgvRaport_KeyDown(object sender, KeyEventArgs e)
        {
            // Copies only the current cell's raw value, and a null or empty value clears the clipboard.
            // Marking the event handled stops the grid's own copy handling.
            if (e.Control && e.KeyCode == Keys.C && dgvRaport.CurrentCell != null)
            {
                object val = dgvRaport.CurrentCell.Value;
                string tekst = val != null ? val.ToString() : string.Empty;
                if (tekst.Length > 0) Clipboard.SetText(tekst); else Clipboard.Clear();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Every keystroke re-runs the full filter and rebinds the grid.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e) => ZastosujFiltr();
        private void btnZamknij_Click(object sender, EventArgs e)    => this.Close();

        // ── Generated code ────────────────────────────────────────────────────

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container when the form is disposed, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control, and wires up the click, text change, Load and Shown
        /// handlers. Docked controls are laid out from the last added to the first added. Because
        /// the grid is added first, it fills the space left after the footer at the bottom, the
        /// header at the top and the filter bar below the header.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader    = new Telerik.WinControls.UI.RadPanel();
            this.lblTytul     = new Telerik.WinControls.UI.RadLabel();
            this.lblMeta      = new Telerik.WinControls.UI.RadLabel();
            this.pnlPills     = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPilOk     = new System.Windows.Forms.Label();
            this.lblPilBlad   = new System.Windows.Forms.Label();
            this.lblPilPom    = new System.Windows.Forms.Label();

            this.pnlFilters   = new Telerik.WinControls.UI.RadPanel();
            this.btnWszystkie = new Telerik.WinControls.UI.RadButton();
            this.btnOK        = new Telerik.WinControls.UI.RadButton();
            this.btnBledy     = new Telerik.WinControls.UI.RadButton();
            this.btnPominiete = new Telerik.WinControls.UI.RadButton();
            this.txtSearch    = new Telerik.WinControls.UI.RadTextBox();

            this.dgvRaport    = new Telerik.WinControls.UI.RadGridView();

            this.pnlFooter    = new Telerik.WinControls.UI.RadPanel();
            this.lblFooter    = new Telerik.WinControls.UI.RadLabel();
            this.btnZamknij   = new Telerik.WinControls.UI.RadButton();

            ((System.ComponentModel.ISupportInitialize)this.pnlHeader).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlFilters).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dgvRaport).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlFooter).BeginInit();
            this.SuspendLayout();

            // ── pnlHeader ────────────────────────────────────────────────────
            this.pnlHeader.Dock   = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Height = 72;
            this.pnlHeader.Controls.Add(this.pnlPills);
            this.pnlHeader.Controls.Add(this.lblMeta);
            this.pnlHeader.Controls.Add(this.lblTytul);

            this.lblTytul.Text      = "Raport eksportu produktów";
            this.lblTytul.Font      = new System.Drawing.Font("Segoe UI Variable", 14f, System.Drawing.FontStyle.Bold);
            this.lblTytul.Location  = new System.Drawing.Point(16, 8);
            this.lblTytul.AutoSize  = true;

            this.lblMeta.Text      = "";
            this.lblMeta.Font      = new System.Drawing.Font("Segoe UI Variable", 8.5f);
            this.lblMeta.Location  = new System.Drawing.Point(16, 38);
            this.lblMeta.AutoSize  = true;

            this.pnlPills.AutoSize     = true;
            this.pnlPills.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlPills.Anchor       = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pnlPills.Location     = new System.Drawing.Point(560, 22);
            this.pnlPills.FlowDirection= System.Windows.Forms.FlowDirection.LeftToRight;
            this.pnlPills.BackColor    = System.Drawing.Color.Transparent;
            this.pnlPills.WrapContents = false;
            this.pnlPills.Padding      = new System.Windows.Forms.Padding(0);
            this.pnlPills.Controls.Add(this.lblPilOk);
            this.pnlPills.Controls.Add(this.lblPilBlad);
            this.pnlPills.Controls.Add(this.lblPilPom);

            SetupPill(this.lblPilOk,   "OK",   Color.FromArgb(22, 160, 58));
            SetupPill(this.lblPilBlad, "Błąd", Color.FromArgb(220, 38, 38));
            SetupPill(this.lblPilPom,  "Pom.", Color.FromArgb(180, 100, 0));

            // ── pnlFilters ───────────────────────────────────────────────────
            this.pnlFilters.Dock   = System.Windows.Forms.DockStyle.Top;
            this.pnlFilters.Height = 46;
            this.pnlFilters.Controls.Add(this.txtSearch);
            this.pnlFilters.Controls.Add(this.btnPominiete);
            this.pnlFilters.Controls.Add(this.btnBledy);
            this.pnlFilters.Controls.Add(this.btnOK);
            this.pnlFilters.Controls.Add(this.btnWszystkie);

            SetupFilterBtn(this.btnWszystkie, "Wszystkie (0)", 10);
            SetupFilterBtn(this.btnOK,        "OK (0)",        120);
            SetupFilterBtn(this.btnBledy,     "Błędy (0)",     228);
            SetupFilterBtn(this.btnPominiete, "Pominięte (0)", 336);

            this.btnWszystkie.Click += this.btnWszystkie_Click;
            this.btnOK.Click        += this.btnOK_Click;
            this.btnBledy.Click     += this.btnBledy_Click;
            this.btnPominiete.Click += this.btnPominiete_Click;

            this.txtSearch.Anchor     = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.txtSearch.Size       = new System.Drawing.Size(210, 26);
            this.txtSearch.Location   = new System.Drawing.Point(648, 10);
            this.txtSearch.NullText   = "Szukaj symbol / nazwa";
            this.txtSearch.TextChanged += this.txtSearch_TextChanged;

            // ── dgvRaport ─────────────────────────────────────────────────────
            this.dgvRaport.Dock      = System.Windows.Forms.DockStyle.Fill;
            this.dgvRaport.ThemeName = "Windows8";

            // ── pnlFooter ─────────────────────────────────────────────────────
            this.pnlFooter.Dock   = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Height = 44;
            this.pnlFooter.Controls.Add(this.btnZamknij);
            this.pnlFooter.Controls.Add(this.lblFooter);

            this.lblFooter.Text      = "";
            this.lblFooter.Font      = new System.Drawing.Font("Segoe UI Variable", 8.5f);
            this.lblFooter.ForeColor = Color.FromArgb(120, 120, 140);
            this.lblFooter.Location  = new System.Drawing.Point(12, 14);
            this.lblFooter.AutoSize  = true;

            this.btnZamknij.Text      = "Zamknij";
            this.btnZamknij.Anchor    = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnZamknij.Size      = new System.Drawing.Size(88, 30);
            this.btnZamknij.Location  = new System.Drawing.Point(778, 7);
            this.btnZamknij.Click    += this.btnZamknij_Click;

            // ── formularz ─────────────────────────────────────────────────────
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize          = new System.Drawing.Size(880, 560);
            this.MinimumSize         = new System.Drawing.Size(720, 420);
            this.Text                = "Raport eksportu produktów";
            this.ThemeName           = "Windows8";
            this.StartPosition       = System.Windows.Forms.FormStartPosition.CenterParent;

            this.Load  += this.s_produkty_raport_Load;
            this.Shown += this.s_produkty_raport_Shown;

            this.Controls.Add(this.dgvRaport);
            this.Controls.Add(this.pnlFilters);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlFooter);

            ((System.ComponentModel.ISupportInitialize)this.pnlHeader).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlFilters).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dgvRaport).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlFooter).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sets up a header pill with white bold text on a solid colour and inner padding. The text
        /// is padded with spaces and is later replaced by the counts.
        /// </summary>
        private static void SetupPill(System.Windows.Forms.Label lbl, string text, Color bg)
        {
            lbl.Text        = " " + text + " ";
            lbl.AutoSize    = true;
            lbl.BackColor   = bg;
            lbl.ForeColor   = Color.White;
            lbl.Font        = new System.Drawing.Font("Segoe UI Variable", 8.5f, System.Drawing.FontStyle.Bold);
            lbl.Margin      = new System.Windows.Forms.Padding(4, 0, 0, 0);
            lbl.Padding     = new System.Windows.Forms.Padding(2, 4, 2, 4);
        }

        /// <summary>
        /// Gives a filter button a fixed 104×28 size at the given x position in the filter bar. The
        /// callers space the buttons at 10, 120, 228 and 336.
        /// </summary>
        private static void SetupFilterBtn(RadButton btn, string text, int x)
        {
            btn.Text     = text;
            btn.Size     = new System.Drawing.Size(104, 28);
            btn.Location = new System.Drawing.Point(x, 9);
            btn.Font     = new System.Drawing.Font("Segoe UI Variable", 9f, System.Drawing.FontStyle.Bold);
        }

        // ── Pola generated ────────────────────────────────────────────────────

        private RadPanel              pnlHeader;
        private RadLabel              lblTytul, lblMeta;
        private System.Windows.Forms.FlowLayoutPanel pnlPills;
        private System.Windows.Forms.Label lblPilOk, lblPilBlad, lblPilPom;

        private RadPanel              pnlFilters;
        private RadButton             btnWszystkie, btnOK, btnBledy, btnPominiete;
        private RadTextBox            txtSearch;

        private RadGridView           dgvRaport;

        private RadPanel              pnlFooter;
        private RadLabel              lblFooter;
        private RadButton             btnZamknij;
    }
}
