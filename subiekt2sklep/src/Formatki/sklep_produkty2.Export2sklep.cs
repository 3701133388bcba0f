/*
 * Maps the products flagged for export into ProductModelView objects and runs the form's
 * background workers that set or clear that flag for every product or for the selected grid rows.
 * The workers change ds.Products off the UI thread, and their completion handlers then rebind
 * dgProdukty and reset the waiting bar and buttons. After a bulk change the grid is rebound, its
 * columns are sized, and the duplicate Symbol and EAN sets are rebuilt. Those sets drive row
 * colouring and enable the filter buttons that InitLegend creates. Double-clicking a cell opens an
 * attribute, bundle or image dialog for that row.
 */
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.web;
using bralaVik.web.ProduktyPomoc;
using emoToolKit.Data.S2S;
using static emoToolKit.Eksport.zdjecia;
using emoToolKit.objekty;
using subiekt2sklep.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using subiekt2sklep.Formatki.Sklep;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_produkty2 : Telerik.WinControls.UI.RadForm
    {
        #region Eksport2sklep

        /// <summary>
        /// Builds one model per product whose Eksport flag is set, but only when EnableModule2sklep
        /// is true; otherwise it just logs an information entry. The worker is checked on every
        /// item so a cancel stops the mapping early, leaving the models built so far in the list.
        /// </summary>
        void Export2sklep(System.ComponentModel.BackgroundWorker bw)
        {
            if (EnableModule2sklep)
            {
                var data = new List<ProductModelView>();
                // The Eksport flag read here is the one set by the select/deselect workers further
                // down.
                foreach (Produkty item in ds.Products.Where(x => x.Eksport == true))
                {
                    // Cancelling ends the loop at the current product, so a cancelled run yields a
                    // partial list rather than none.
                    if (bw.CancellationPending) break;

                    ProductModelView pm = new ProductModelView();
                    var export = item.Eksport;
                    long variantId = 0;
                    var id = item.Id;
                    decimal waga = item.Waga;
                    // TryParse leaves 0 when the text is null or not a decimal in the current
                    // culture, so a dimension of "abc" becomes 0 instead of throwing.
                    decimal.TryParse(item.Wysokosc, out decimal wysokosc);
                    decimal.TryParse(item.Szerokosc, out decimal szerokosc);
                    decimal.TryParse(item.Dlugosc, out decimal dlugosc);
                    decimal stan = item.Ilosc;
                    var ukryty = false;
                    // The shop-side id is the same value as item.Id, so Id, IdP and SklepId below
                    // all carry the product's own id.
                    var productSiteId = item.Id;

                    pm.Eksport = export;
                    pm.Typ = "product";
                    pm.Stan = stan;
                    pm.Rezerwacja = 0;
                    pm.Id = productSiteId;
                    pm.Waga = waga;
                    pm.AtrybutId = variantId;
                    // IdP holds that same id cast to int.
                    pm.IdP = (int)(productSiteId);
                    pm.SklepId = id;
                    pm.Wirtualny = 0;
                    pm.Wysokosc = wysokosc;
                    pm.Szerokosc = szerokosc;
                    pm.Glebokosc = dlugosc;
                    // A barcode is kept only when ean.IsValidEan accepts it; any other value,
                    // including a malformed code, is replaced with an empty string.
                    pm.KodKreskowy = emoToolKit.objekty.ean.IsValidEan(item.EAN) ? item.EAN : string.Empty;
                    pm.ProducerName = item.Producent;
                    pm.Symbol = item.Symbol;
                    // Null or empty text in these fields becomes an empty string, so the model
                    // never holds null for them; Opis, ProducerName and Symbol are copied as they
                    // are.
                    pm.Url = !string.IsNullOrEmpty(item.ProductUrl) ? item.ProductUrl : string.Empty;
                    pm.Opis = item.Opis;
                    pm.Nazwa = !string.IsNullOrEmpty(item.Nazwa) ? item.Nazwa : string.Empty;
                    pm.Producent = !string.IsNullOrEmpty(item.Producent) ? item.Producent : string.Empty;
                    pm.Dostawca = !string.IsNullOrEmpty(item.Dostawca) ? item.Dostawca : string.Empty;
                    pm.JM = !string.IsNullOrEmpty(item.JM) ? item.JM : string.Empty;
                    pm.Brutto = item.CenaBrutto;
                    pm.Brutto2 = item.CenaHurtBrutto;
                    pm.CenaPromoB = item.CenaPromoBrutto;
                    pm.CenaZakupu = item.CenaZakup;
                    pm.Netto = item.CenaNetto;
                    pm.Netto2 = item.CenaHurt;
                    pm.CenaPromo = item.CenaPromo;
                    pm.Ukryty = ukryty;
                    pm.Tag = string.Empty;
                    pm.MetaDescription = string.Empty;
                    pm.MetaKeywords = string.Empty;
                    pm.MetaTitle = string.Empty;
                    // The extra fields use IsNullOrWhiteSpace, so a value made only of spaces is
                    // also blanked, unlike the fields above.
                    pm.PoleDodatkowe1 = !string.IsNullOrWhiteSpace(item.PoleDodatkowe1) ? item.PoleDodatkowe1 : string.Empty;
                    pm.PoleDodatkowe2 = !string.IsNullOrWhiteSpace(item.PoleDodatkowe2) ? item.PoleDodatkowe2 : string.Empty;
                    pm.PoleDodatkowe3 = !string.IsNullOrWhiteSpace(item.PoleDodatkowe3) ? item.PoleDodatkowe3 : string.Empty;
                    pm.PoleDodatkowe4 = !string.IsNullOrWhiteSpace(item.PoleDodatkowe4) ? item.PoleDodatkowe4 : string.Empty;
                    data.Add(pm);
                    continue;
                }
            }
            else
            {
                // With no logger assigned, the null-conditional call does nothing and the method
                // ends silently.
                evLog?.WriteEntry("Nie wykryto aktywnego modułu", EventType.Information);
            }
        }

        #endregion

        /// <summary>
        /// Runs on the worker thread and passes the worker on so the export can check cancellation
        /// and report progress.
        /// </summary>
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            EksportDoSubiekta(sender as System.ComponentModel.BackgroundWorker);
        }

        /// <summary>
        /// Runs on the UI thread once the export worker ends, whether it finished, failed or was
        /// cancelled.
        /// </summary>
        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();

            // In background mode the form closes straight away, so no error box is shown and the
            // buttons are not reset.
            if (wTle) //tylko eksport
            {
                Close();
                return;
            }

            // errMsg collects errors during the export; any non-empty text is shown once in a
            // single message box.
            if (errMsg != string.Empty)
            {
                MessageBox.Show(this, "Podczas eksporty wystąpiły błędy: " + errMsg, "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Restores the idle state: export can be started again, the stop button is disabled
            // and the stop flag is cleared so the next run starts uncancelled.
            butExport.Enabled = true;
            butPrzerwa.Enabled = false;
            przerwij = false;
        }

        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress text is only updated when the form is visible, not in background mode.
            if (!wTle)
            {
                System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
                decimal bilans = 0;

                int war = zlicz_wszystko;
                // The guard avoids dividing by zero before the total count is known.
                if (war > 0)
                {
                    // The reported value is treated as a processed count, not a percentage: with
                    // 37 done out of zlicz_wszystko = 200 the bar shows 18.50%.
                    bilans = Math.Round(((decimal)e.ProgressPercentage / (decimal)war) * 100, 2);
                    radWaitingBar1.Text = String.Format("Trwa przetwarzanie atrybutu nr {0}%", bilans);
                }
            }
        }

        private void wszystkoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // tImport is set before the busy check, so a click while bWfiltr is running still
            // changes the value that the running loop reads.
            tImport = TypImportu.ZaznaczWszystko;

            if (!bWfiltr.IsBusy)
            {
                // The grid stays unbound while the worker rewrites the flags and is rebound in
                // bWfiltr_RunWorkerCompleted.
                dgProdukty.DataSource = null;
                butExport.Enabled = false;
                radWaitingBar1.AssociatedControl = this.panel;
                radWaitingBar1.Text = "Trwa filtrowanie danych";
                radWaitingBar1.StartWaiting();
                bWfiltr.RunWorkerAsync();
            }
        }

        private void wszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as the select-all handler, but asks bWfiltr to clear the flag on every
            // product.
            tImport = TypImportu.OdznaczWszystko;

            if (!bWfiltr.IsBusy)
            {
                dgProdukty.DataSource = null;
                butExport.Enabled = false;
                radWaitingBar1.AssociatedControl = this.panel;
                radWaitingBar1.Text = "Trwa filtrowanie danych";
                radWaitingBar1.StartWaiting();
                bWfiltr.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Sets Eksport to true on every product for ZaznaczWszystko and to false for any other
        /// tImport value.
        /// </summary>
        private void bWfiltr_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (var item in ds.Products)
            {
                if (tImport == TypImportu.ZaznaczWszystko)
                {
                    item.Eksport = true;
                }
                else
                {
                    item.Eksport = false;
                }
            }
        }

        /// <summary>
        /// The order matters: rebind first, then size columns against the new rows, then rebuild
        /// the duplicate sets, which also enables the filter buttons, and only then allow export
        /// again.
        /// </summary>
        private void bWfiltr_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            dgProdukty.DataSource = ds.Products;
            AutoSizeColumns();
            BuildDuplicateSets();
            butExport.Enabled = true;
        }

        /// <summary>
        /// The argument passed by the menu handlers selects the mode: true marks the selected rows
        /// for export and false unmarks them.
        /// </summary>
        private void bwZaznaczRekordy_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            bool? setval = null;
            string DescrState = "";

            // The row count for the progress text is taken, and the cell values are written into
            // the Telerik grid, on the UI thread.
            int total = 0;

            if ((Boolean)e.Argument == true)
            {
                setval = true;
                DescrState = "Zaznaczanie";
            }
            else if ((Boolean)e.Argument == false)
            {
                setval = false;
                DescrState = "Odznaczanie";
            }

            if (setval.HasValue)
            {
                // Invoke runs the whole loop on the UI thread while the worker thread waits,
                // because the grid's selected rows and cells are read and written there.
                Invoke((MethodInvoker)delegate
                {
                    total = dgProdukty.SelectedRows.Count();
                    foreach (GridViewRowInfo item in dgProdukty.SelectedRows)
                    {
                        item.Cells["Eksport"].Value = setval;
                        // Each row reports its index and a text of the form "Zaznaczanie ...
                        // iteracja 3 na 10".
                        bwZaznaczRekordy.ReportProgress(i, string.Format("{0} zaznaczonych produktów - iteracja {1} na {2}", DescrState, i, total));
                        i++;
                    }
                });
            }
        }

        /// <summary>
        /// Only stops the waiting bar; the grid stays bound, so no rebind is needed.
        /// </summary>
        private void bwZaznaczRekordy_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
        }

        private void bwZaznaczRekordy_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Sets every product's Eksport flag to the zaznaczProdukty field and reports one progress
        /// step per product.
        /// </summary>
        private void bwZaznacz_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            int total = ds.Products.Count;
            foreach (var produkt in ds.Products)
            {
                produkt.Eksport = zaznaczProdukty;
                bwZaznacz.ReportProgress(i, string.Format("Zaznaczano {0} z {1}", i, total));
                i++;
            }
        }

        /// <summary>
        /// Rebinds the grid so it shows the flags changed on the worker thread.
        /// </summary>
        private void bwZaznacz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            dgProdukty.DataSource = ds.Products;
        }

        private void bwZaznacz_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        #region Standardowe menu

        /// <summary>
        /// Marks the selected rows, but refuses while any tracked worker is running so two workers
        /// don't change the flags at once.
        /// </summary>
        private void wybraneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Zaznacz
            if (isBusyFormatka())
            {
                MessageBox.Show(this, "Nie można zaznaczyć wszystkich produktów podczas przetwarzania.", "Przetwarzanie", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                bwZaznaczRekordy.RunWorkerAsync((Boolean)true);
            }
        }

        /// <summary>
        /// Unmarks the selected rows, with the same busy check as the handler above.
        /// </summary>
        private void wybraneToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            //Odznacz
            if (isBusyFormatka())
            {
                MessageBox.Show(this, "Nie można odznaczyć wszystkich produktów podczas przetwarzania.", "Przetwarzanie", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                bwZaznaczRekordy.RunWorkerAsync((Boolean)false);
            }
        }

        /// <summary>
        /// True while bwZaznacz, bWload, bwZaznaczRekordy or bWexport is running; bWfiltr is not
        /// part of this check.
        /// </summary>
        public bool isBusyFormatka()
        {
            if (bwZaznacz.IsBusy || bWload.IsBusy || bwZaznaczRekordy.IsBusy || bWexport.IsBusy)
            {
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Cancels the grid's own copy and puts only the current cell's text on the clipboard; an
        /// empty or null cell leaves the clipboard unchanged.
        /// </summary>
        private void dgProdukty_Copying(object sender, GridViewClipboardEventArgs e)
        {
            e.Cancel = true;
            if (!string.IsNullOrEmpty(dgProdukty.CurrentCell?.Value?.ToString()))
                Clipboard.SetText(dgProdukty.CurrentCell.Value.ToString());
        }

        /// <summary>
        /// Rebuilds the sets of Symbol and EAN values that occur on more than one product;
        /// RowFormatting and the filter buttons read these sets.
        /// </summary>
        private void BuildDuplicateSets()
        {
            // The sets are cleared before the null check, so with no products loaded no stale
            // duplicates remain.
            _dupSymbole.Clear();
            _dupEANy.Clear();

            if (ds?.Products == null) return;

            // Grouping ignores case and skips blank values, so "ab1" and "AB1" count as one
            // repeated symbol; the group key comes from the first product in the group.
            foreach (var grupa in ds.Products
                .Where(p => !string.IsNullOrWhiteSpace(p.Symbol))
                .GroupBy(p => p.Symbol, StringComparer.OrdinalIgnoreCase)
                .Where(g => g.Count() > 1))
            {
                _dupSymbole.Add(grupa.Key);
            }

            foreach (var grupa in ds.Products
                .Where(p => !string.IsNullOrWhiteSpace(p.EAN))
                .GroupBy(p => p.EAN, StringComparer.OrdinalIgnoreCase)
                .Where(g => g.Count() > 1))
            {
                _dupEANy.Add(grupa.Key);
            }

            // The buttons exist only after InitLegend has run; the check lets this method run
            // before that.
            if (_btnPokazWszystko != null)
            {
                _btnPokazWszystko.Enabled = true;
                // Each filter button is enabled only when its set has at least one duplicate,
                // while "show all" is always enabled.
                _btnDupSymbol.Enabled = _dupSymbole.Count > 0;
                _btnDupEAN.Enabled = _dupEANy.Count > 0;
            }
        }

        /// <summary>
        /// Colours each data row by duplicate status; rows that are not data rows get no fill.
        /// </summary>
        private void dgProdukty_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            if (!(e.RowElement.RowInfo is GridViewDataRowInfo dataRow))
            {
                e.RowElement.DrawFill = false;
                return;
            }

            var symbol = dataRow.Cells["Symbol"]?.Value?.ToString();
            var ean = dataRow.Cells["EAN"]?.Value?.ToString();

            var isDupSym = !string.IsNullOrWhiteSpace(symbol) && _dupSymbole.Contains(symbol);
            var isDupEan = !string.IsNullOrWhiteSpace(ean) && _dupEANy.Contains(ean);

            // A row whose Symbol and EAN are both duplicated gets the symbol colour, because the
            // symbol check comes first.
            if (isDupSym)
            {
                e.RowElement.DrawFill = true;
                e.RowElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                e.RowElement.BackColor = _colorDupSymbol;
            }
            else if (isDupEan)
            {
                e.RowElement.DrawFill = true;
                e.RowElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                e.RowElement.BackColor = _colorDupEAN;
            }
            else
            {
                // Fill and colour are reset explicitly so a row element that was formatted as a
                // duplicate earlier does not keep that colour.
                e.RowElement.DrawFill = false;
                e.RowElement.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Lays out the panel in three columns: the grid spans all three, the legend goes in the
        /// middle cell of row 1, and the stop button moves to the right cell.
        /// </summary>
        private void InitLegend()
        {
            // 3 kolumny: lewa | legenda | prawa
            tLPkategoria.ColumnCount = 3;
            tLPkategoria.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tLPkategoria.SetColumnSpan(dgProdukty, 3);
            tLPkategoria.SetCellPosition(butPrzerwa, new TableLayoutPanelCellPosition(2, 1));

            // --- Legenda ---
            var legenda = new FlowLayoutPanel
            {
                AutoSize = true,
                FlowDirection = FlowDirection.LeftToRight,
                Padding = new Padding(6, 4, 6, 4),
                Anchor = AnchorStyles.None
            };
            legenda.Controls.Add(CreateLegendItem(_colorDupSymbol, "Symbol na dzień 25.03.2026 r. - NIESKOŃCZONE, TRWAŁE UPORZĄDKOWANIE TEGO NIE POPRAWIA"));
            legenda.Controls.Add(new Label { Width = 20, AutoSize = false });
            legenda.Controls.Add(CreateLegendItem(_colorDupEAN, "EAN na dzień 25.03.2026 r. - NIESKOŃCZONE, TRWAŁE UPORZĄDKOWANIE TEGO NIE POPRAWIA"));
            // The legend and its filter buttons share one flow panel, so they wrap together in the
            // middle column.
            tLPkategoria.Controls.Add(legenda, 1, 1);

            legenda.Controls.Add(new Label { Width = 30, AutoSize = false });

            // --- 3 przyciski ---
            _btnPokazWszystko = new Button { Text = "Pokaż wszystkie", AutoSize = true, Margin = new Padding(0, 0, 6, 0), Enabled = false };
            _btnDupSymbol = new Button { Text = "Duplikaty symbol", AutoSize = true, Margin = new Padding(0, 0, 6, 0), Enabled = false };
            _btnDupEAN = new Button { Text = "Duplikaty EAN", AutoSize = true, Margin = new Padding(0, 0, 6, 0), Enabled = false };

            _btnPokazWszystko.Click += (s, e) => ClearDuplicateFilter();
            // True filters the grid to repeated symbols and false to repeated EANs.
            _btnDupSymbol.Click += (s, e) => FilterByDuplicates(true);
            _btnDupEAN.Click += (s, e) => FilterByDuplicates(false);

            legenda.Controls.Add(_btnPokazWszystko);
            legenda.Controls.Add(_btnDupSymbol);
            legenda.Controls.Add(_btnDupEAN);
        }

        /// <summary>
        /// Builds one legend entry: a 14×14 square in the given colour followed by an auto-sized
        /// label.
        /// </summary>
        private static FlowLayoutPanel CreateLegendItem(Color color, string text)
        {
            return new FlowLayoutPanel
            {
                AutoSize = true,
                FlowDirection = FlowDirection.LeftToRight,
                Margin = new Padding(0, 0, 8, 0),
                Padding = new Padding(0),
                Controls =
                    {
                        new Panel
                        {
                            Width = 14,
                            Height = 14,
                            BackColor = color,
                            Margin = new Padding(0, 3, 5, 0)
                        },
                        new Label
                        {
                            Text = text,
                            AutoSize = true,
                            Margin = new Padding(0)
                        }
                    }
            };
        }

        /// <summary>
        /// Sizes the listed columns to fit their header and widest cell, but never below the
        /// minimum width given for each; it does nothing when the grid has no columns or no rows.
        /// </summary>
        private void AutoSizeColumns()
        {
            if (dgProdukty.Columns.Count == 0 || dgProdukty.Rows.Count == 0) return;

            // Nazwa kolumny => szerokość minimalna
            var pola = new Dictionary<string, int>
            {
                { "ProductId",     50 },
                { "IdSklep",       50 },
                { "Symbol",        80 },
                { "EAN",           80 },
                { "Kod_produktu",  80 },
                { "Nazwa",         80 },
                { "Producent",     80 },
                { "Ilosc",         60 },
                { "CenaBrutto",    80 },
                { "CenaNetto",     50 },
                { "Eksport",      100 }
            };

            // CreateGraphics gives a surface for text measurement, and the using block disposes it
            // after all columns are done.
            using (var g = dgProdukty.CreateGraphics())
            {
                foreach (var pole in pola)
                {
                    var col = dgProdukty.Columns[pole.Key];
                    // Columns in the table that the grid lacks are skipped.
                    if (col == null) continue;

                    // Wyzeruj MaxWidth zanim zmierzysz - bez tego wynik nie może
                    // przekroczyć poprzednio ustawionego przez nas limitu
                    col.MaxWidth = 0;

                    // 24 pixels of padding are added to each measured text; a header measuring 40
                    // starts the width at 64.
                    int zmierzone = (int)g.MeasureString(col.HeaderText ?? string.Empty,
                                        dgProdukty.Font).Width + 24;

                    // Every row is measured for every listed column, so the cost grows with rows
                    // times columns.
                    foreach (GridViewRowInfo wiersz in dgProdukty.Rows)
                    {
                        var val = wiersz.Cells[pole.Key]?.Value;
                        if (val == null) continue;
                        int w = (int)g.MeasureString(val.ToString(),
                                        dgProdukty.Font).Width + 24;
                        if (w > zmierzone) zmierzone = w;
                    }

                    col.MinWidth = pole.Value;
                    // Example: for Symbol, a longest value measuring 150 gives 174, above the
                    // minimum of 80, so the width is 174; if the widest text gave 60, the minimum
                    // of 80 would be used.
                    col.Width = Math.Max(pole.Value, zmierzone);
                }
            }
        }

        /// <summary>
        /// Opens a dialog for the double-clicked cell; the first column and the header row
        /// (negative row index) are ignored.
        /// </summary>
        private void dgProdukty_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.ColumnIndex > 0 && e.RowIndex >= 0)
            {
                if (e.Column.Name == "Eksport")
                {
                    // Empty Symbol or EAN cells are passed on as empty text.
                    String Symbol = Convert.ToString(dgProdukty.Rows[e.RowIndex].Cells["Symbol"].Value);
                    String EAN = Convert.ToString(dgProdukty.Rows[e.RowIndex].Cells["EAN"].Value);
                    var Dupa = ds.Warranty;
                    var atrybutyFormatka = new sklep_atrybuty(Dupa, Symbol, EAN);
                    atrybutyFormatka.ShowDialog();
                }
                else if (e.Column.Name == "EksportBundle")
                {
                    var produktId = dgProdukty.Rows[e.RowIndex].Cells["ProductId"].Value.ToString();
                    var symbol = dgProdukty.Rows[e.RowIndex].Cells["Symbol"].Value.ToString();

                    // Bundles are matched by comparing each product_id's text with the ProductId
                    // cell's text.
                    List<Bundle> bundles = ds.Bundles.Where(x => x.product_id.ToString() == produktId).ToList();

                    sklep_zestawy form = new sklep_zestawy(bundles, symbol);
                    form.ShowDialog();
                }
                else if (e.Column.Name == "Zdjecia")
                {
                    String Symbol = dgProdukty.Rows[e.RowIndex].Cells["Kod_produktu"].Value.ToString();
                    // Without loaded image data a message is shown and no dialog opens.
                    if (dtImg == null)
                    {
                        ds_img_MessageBox();
                        return;
                    }
                    // The image dialog gets every loaded image plus the Kod_produktu value and
                    // IdUstawienia.
                    sklep_zdjecia zdjecia = new sklep_zdjecia(dtImg.Images, Symbol, IdUstawienia);
                    zdjecia.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Disposes the designer-managed components before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
