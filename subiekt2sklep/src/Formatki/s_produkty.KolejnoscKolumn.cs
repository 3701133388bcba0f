/*
 * Part of the product grid form. It copies a single cell to the clipboard and saves and restores
 * column order and visibility as JSON under the common application data folder. It opens the
 * column-order and report dialogs and starts background cache removal. It imports minimum stock
 * levels from a CSV file on a background worker, and it collects the symbols of selected products
 * for a narrower download. The column-order dialog always runs through LoadTableOrder first, which
 * creates the settings folder, then through SaveTableOrder, which writes back what the dialog left
 * in its data source.
 */
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get.Produkty;
using HtmlAgilityPack;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Transactions;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        private void dGProdukty_Copying(object sender, GridViewClipboardEventArgs e)
        {
            // Cancelling the grid's own copy means only the current cell's value, as plain text,
            // reaches the clipboard instead of the whole selection.
            e.Cancel = true;
            // An empty cell copies nothing, and whatever was already on the clipboard stays.
            if (dGProdukty.CurrentCell.Value != null)
            {
                try
                {
                    e.DataObject.SetData(DataFormats.Text, false, dGProdukty.CurrentCell.Value.ToString());
                    Clipboard.SetDataObject(e.DataObject);
                }
                catch (Exception ex)
                {
                    evLog?.WriteEntry("Nie udało się skopiować wartośći. " + ex.Message, EventType.Critical);
                }
            }
        }

        private void SaveTableOrder(string fileName, List<SortAndVisible> sort, GridViewColumnCollection col)
        {
            // Settings path is CommonApplicationData\emoSKLEP\<name of the folder above the one
            // holding the assembly>\<assembly name>; e.g. an assembly at C:\Apps\Shop\bin\app.exe
            // gives ...\emoSKLEP\Shop\app. The folder is not created here, so it relies on
            // LoadTableOrder having run first.
            string dir = string.Format(@"{0}\emoSKLEP\{1}\{2}",
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location))),
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);

            try
            {
                string fullPath = Path.Combine(@dir, fileName);

                if (File.Exists(fullPath))
                {
                    File.Delete(fullPath);
                }

                int i = 0;
                // Sorting by the stored DisplayIndex and then renumbering from 0 closes gaps:
                // indices 2, 5, 9 become 0, 1, 2, and the renumbered values are what get
                // serialized. OrderBy is stable, so entries with equal indices keep their list
                // order.
                foreach (SortAndVisible item in sort.OrderBy(_ => _.DisplayIndex))
                {
                    item.DisplayIndex = i;
                    GridViewDataColumn gv = col.Where(_ => _.Name == item.Name).FirstOrDefault();
                    if (gv != null)
                    {
                        bool ok = false;
                        // Model variant columns ignore the user's Visible flag while attribute
                        // export is off and the model is enabled; their visibility comes from
                        // visibleVariant instead.
                        if (!this.exportAtrybutu && !uProdukty.DisableModel)
                        {
                            if (item.Name.Contains("subieamodel") || item.Name.Contains("subiektmodel"))
                            {
                                // Only the last character is read: "subiektmodel3" gives
                                // visibleVariant[2], while a non-digit or "0" leaves j at 0 and
                                // uses visibleVariant[0]. The item's own Visible value is still
                                // what gets written to the file.
                                char indx = item.Name.Last();
                                int j = 0;
                                int.TryParse(indx.ToString(), out j);
                                if (j > 0)
                                {
                                    gv.IsVisible = this.visibleVariant[j - 1];
                                }
                                else
                                {
                                    gv.IsVisible = this.visibleVariant[0];
                                }
                                ok = true;
                            }
                        }
                        if (!ok)
                        {
                            gv.IsVisible = item.Visible;
                        }

                        // Moving column by column to position i, in sorted order, builds the final
                        // layout left to right.
                        dGProdukty.Columns.Move(gv.Index, i);
                    }
                    // i advances for every entry, even one with no matching column, so it stays
                    // equal to the renumbered DisplayIndex.
                    i++;
                }

                string output = JsonConvert.SerializeObject(sort);
                using (TextWriter writer = new StreamWriter(@fullPath, false, Encoding.UTF8))
                {
                    writer.Write(output);
                    writer.Close();
                }
            }
            catch (Exception a)
            {
                // Any failure is only logged; the grid keeps whatever moves were already applied.
                evLog?.WriteEntry("Nie udało się zapisać pozycji listy kolumn. " + a.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Returns the saved column layout merged with the grid's current columns; if an error
        /// occurs, it returns whatever was collected before the failure, possibly an empty list.
        /// </summary>
        private List<SortAndVisible> LoadTableOrder(string fileName, GridViewColumnCollection col)
        {
            List<SortAndVisible> result = new List<SortAndVisible>();
            try
            {
                string dir = string.Format(@"{0}\emoSKLEP\{1}\{2}",
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location))),
                    System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                string fullPath = Path.Combine(@dir, fileName);

                // With no saved file, the current grid layout becomes the default and is written
                // at once, so the next call takes the merge path.
                if (!File.Exists(fullPath))
                {
                    foreach (GridViewDataColumn dc in col)
                    {
                        result.Add(new SortAndVisible
                        {
                            Name = dc.Name,
                            FieldName = dc.HeaderText,
                            DisplayIndex = dc.Index,
                            Visible = dc.IsVisible
                        });
                    }

                    string output = JsonConvert.SerializeObject(result);
                    using (TextWriter writer = new StreamWriter(@fullPath, false, Encoding.UTF8))
                    {
                        writer.Write(output);
                        writer.Close();
                    }
                }
                else
                {
                    using (TextReader tr = new StreamReader(@fullPath, Encoding.UTF8))
                    {
                        result = JsonConvert.DeserializeObject<List<SortAndVisible>>(tr.ReadToEnd());

                        foreach (GridViewDataColumn dc in col)
                        {
                            SortAndVisible found = result.Where(_ => _.Name == dc.Name).FirstOrDefault();
                            // Columns absent from the saved file are added visible at their
                            // current grid index.
                            if (found == null)
                            {
                                result.Add(new SortAndVisible
                                {
                                    Name = dc.Name,
                                    FieldName = dc.HeaderText,
                                    DisplayIndex = dc.Index,
                                    Visible = true
                                });
                            }
                            else
                            {
                                // Header text is always refreshed from the grid, so the stored
                                // FieldName is never used as the caption.
                                found.FieldName = dc.HeaderText;
                            }
                        }

                        // Iterating over a copy allows removing entries whose column no longer
                        // exists in the grid.
                        foreach (SortAndVisible rem in result.ToList())
                        {
                            GridViewDataColumn dc = col.Where(_ => _.Name == rem.Name).FirstOrDefault();

                            if (dc == null)
                            {
                                result.Remove(rem);
                            }
                        }

                        tr.Close();
                    }
                }
            }
            catch (Exception a)
            {
                evLog?.WriteEntry("Nie udało się załadować pozycji listy kolumn. " + a.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            return result;
        }

        private void listaKolumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            subiekt2sklep.Formatki.Subiekt.f_Order f_Order = new subiekt2sklep.Formatki.Subiekt.f_Order();
            // The same file name is used for loading and saving, so this grid's layout round-trips
            // through one JSON file. The layout is saved after the dialog closes whatever result
            // it returns.
            f_Order.dataSource = LoadTableOrder("lwP.json", dGProdukty.Columns);
            f_Order.ShowDialog();
            SaveTableOrder("lwP.json", f_Order.dataSource, dGProdukty.Columns);
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        private void raportProduktówIAukcjiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new subiekt2sklep.Formatki.Subiekt.f_raport()
            {
                // Products with no stock value (null Stan) are reported with quantity 0.
                IdUstawienia = this.IdUstawienia,
                Raports = lProdukty.Select(_ => new subiekt2sklep.Formatki.Subiekt.f_raport.Raport
                {
                    Id = _.Id,
                    Symbol = _.Symbol,
                    EAN = _.KodKreskowy,
                    Nazwa = _.Nazwa,
                    Qty = _.Stan ?? 0m
                }).ToList<subiekt2sklep.Formatki.Subiekt.f_raport.Raport>()
            }.ShowDialog();
        }

        private void tsmiCacheShop_Click(object sender, EventArgs e)
        {
            // The guard prevents starting bWload while it is already busy, which would make
            // RunWorkerAsync throw.
            if (!this.isBusyFormatka())
            {
                radWaitingBar1.StartWaiting();
                SetStartParametr();
                // The removal mode must be set before RunWorkerAsync so the worker sees it when it
                // starts.
                this.kasujInfoOsklepie=WhatRemove.RemoveCache;
                bWload.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Trwa pobieranie danych produktów", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void aktualizujeStanMinimalnyZPliToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // errMsg is cleared first because the completion handler treats an empty errMsg as
                // success. The file path goes through a field because the worker is started
                // without an argument.
                errMsg = string.Empty;
                importFile = openFileDialog.FileName;
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bwImport.RunWorkerAsync();
            }
        }

        private void bwImport_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Only program id 1 is handled; any other id ends with an error message and no
                // database access.
                if (IdProgramu == 1)
                {
                    string errMsg_ = string.Empty;
                    List<emoToolKit.objekty.Excel.StanMinimalny.Item> result = emoToolKit.objekty.Excel.ImportCSV.PrzetworzStanMinimalny(importFile, ref errMsg_);
                    using (subiekt2sklep.model.ralrotro context = new subiekt2sklep.model.ralrotro(ConnStr))
                    {
                        if (result.Count > 0)
                        {
                            foreach (emoToolKit.objekty.Excel.StanMinimalny.Item item in result)
                            {
                                int sm = 0;
                                // Parsing uses the invariant culture with thousands separators
                                // allowed, so "1,200" gives 1200. Text that does not parse leaves
                                // sm at 0, and that 0 is written.
                                int.TryParse(item.StanMinimalny, NumberStyles.Number, CultureInfo.InvariantCulture, out sm);
                                // The value goes into TwC_GIIDGrupa of rows whose TwC_TwrKod
                                // equals the CSV symbol; both values are passed as SQL parameters.
                                int executed = context.Database.ExecuteSqlCommand("UPDATE [CDN].[TwrKarty] SET [TwC_GIIDGrupa]=@p0 WHERE [TwC_TwrKod]=@p1", sm, item.Symbol);
                                if (executed == 0)
                                {
                                    // A symbol that matches no row is only logged, so the user
                                    // still sees the success message.
                                    evLog.WriteEntry("Nie zaktualizowano stanu dla SKU=" + item.Symbol, EventType.Warning);
                                }
                            }
                        }
                        else
                        {
                            // An empty result with no parser message also ends in the success
                            // message.
                            if (!(string.IsNullOrWhiteSpace(errMsg_)))
                            {
                                errMsg = "Nie wykonano importy. " + errMsg_;
                                evLog.WriteEntry(errMsg, EventType.Error);
                            }
                        }
                    }
                }
                else
                {
                    errMsg = "Nie obsługiwana opcja!";
                }
            }
            catch (Exception a)
            {
                errMsg = "Wystąpił błąd podczas aktualizacji pola!";
                evLog.WriteEntry("Wystąpił błąd podczas aktualizacji pola! Err=" + a.Message, EventType.Critical);
            }
        }

        private void bwImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the worker ends, so the message box and the waiting bar
            // are updated here rather than in DoWork.
            if (!string.IsNullOrEmpty(errMsg))
            {
                MessageBox.Show(errMsg, "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Wykonano poprawnie import!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            radWaitingBar1.StopWaiting();
        }
        /// <summary>
        /// Pobiera zaznaczone produkty z listy wyników pobieranych produktów ze sklepu
        /// </summary>
        private void pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> sku = new List<string>();
            // With a filter active, only rows left visible in the filtered view count; their "id"
            // cells are joined with lProdukty on ProductStoreId and only selected products
            // contribute their Symbol.
            if (this.dGProdukty.FilterDescriptors.Count > 0)
            {
                dataView = this.dGProdukty.MasterTemplate.DataView as GridDataView;

                List<int> lGdsId = new List<int>();
                // If the view is not a GridDataView, sku stays empty and the user gets the
                // "nothing selected" message.
                if (dataView != null)
                {
                    foreach (GridViewRowInfo item in ((GridDataView)dataView).Indexer.Items)
                    {
                        lGdsId.Add((int)item.Cells["id"].Value);
                    }
                    sku = (from a in (from _ in (from ___ in lGdsId
                                                 join __ in lProdukty.ToList() on ___ equals __.ProductStoreId
                                                 select new { id = ___, it = __ }).ToList()
                                      where _.it.IsSelected == true
                                      select _.it).ToList()
                           select a.Symbol).ToList();
                }
            }
            else
            {
                sku = (from _ in lProdukty.Where(_ => _.IsSelected == true).ToList() select _.Symbol).ToList();
            }

            // Only 1 to 99 symbols are stored for the next download; for example 100 selected
            // products fall into the "too many" branch and nothing is saved.
            if (sku.Count > 0 && sku.Count < 100)
            {
                Form1.parametryLiniiPolecen.SKUs = sku;
                MessageBox.Show("Informacja została zachowana. Próbuj ponownie pobrać dane z sklepu.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (sku.Count == 0)
            {
                MessageBox.Show("Nie zaznaczono żadnego wiersza, zrób to żeby pobrać dane.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                //za dużo wybranych pozycji
                MessageBox.Show("Za dużo wybranych pozycji, zmiana w harmonogramie?", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only if the designer created
            // it; base.Dispose runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
