/*
 * Shows a list of products in a grid, marks each one that has an auction row for the shop given by
 * IdUstawienia, and exports the grid to an .xlsx file. On load, the waiting bar starts and bwLoad
 * adds auction data to Raports on a worker thread; its completed handler then binds the list or
 * shows the error. The export menu item asks for a path, stores it in filePath and starts
 * bwExport, whose completed handler reports the outcome. Both workers hand their result to the UI
 * thread only through the shared errMsg field, which each DoWork clears first.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
   

    public partial class f_raport : RadForm
    {
        /// <summary>
        /// Loading only adds auction data to entries already in this list, so if it is empty when
        /// the form loads, the grid stays empty.
        /// </summary>
        public List<Raport> Raports;
        private int _IdUstawienia;

        /// <summary>
        /// Shop id matched against au_Sklep in the load query, so it must be set before the form
        /// loads.
        /// </summary>
        public int IdUstawienia
        {
            get { return _IdUstawienia; }
            set { _IdUstawienia = value; }
        }

        /// <summary>
        /// Empty means the last worker succeeded; otherwise it holds the text the completed handler
        /// shows.
        /// </summary>
        private string errMsg;
        private string filePath;

        public f_raport()
        {
            Raports = new List<Raport>();
            errMsg = string.Empty;
            filePath = string.Empty;  

            InitializeComponent();
        }

        /// <summary>
        /// Row type bound to the grid; the designer defines no column for Qty, so it is carried but
        /// not shown.
        /// </summary>
        public class Raport
        {
            public int Id { get; set; }

            public string Symbol { get; set; }

            public string EAN { get; set; }

            public string Nazwa { get; set; }

            public decimal Qty { get; set; }

            public long Auction { get; set; }

            public bool IsAuction { get; set; }
        }

        private void f_raport_Load(object sender, System.EventArgs e)
        {
            radWaitingBar1.Text = "Pobieranie produktów...";
            radWaitingBar1.AssociatedControl = dgProdukty;
            radWaitingBar1.StartWaiting();

            bwLoad.RunWorkerAsync();
        }

        private void bwLoad_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            errMsg = string.Empty;
            try
            {
                using (model.ralrotro db = new model.ralrotro(Form1.GetConnStr(Form1.ralrotroBD), 10))
                {
                    // Group join: product Id 5 with auction rows 100 then 200 for this shop gets
                    // IsAuction true and Auction 200, the last match; with no match it gets false
                    // and 0.
                    Raports = (from s in Raports
                                   join t in db.allegro_aukcje.Where(x => x.au_Sklep == IdUstawienia) on s.Id equals t.au_Subiekt into ulo
                                   select new Raport
                                   {
                                       EAN = s.EAN,
                                       Id = s.Id,
                                       IsAuction = ulo.LastOrDefault() != null,
                                       Auction = ulo.LastOrDefault() == null ? 0: ulo.LastOrDefault().au_Aukcja,
                                       Nazwa = s.Nazwa,
                                       Qty = s.Qty,
                                       Symbol = s.Symbol
                                   }).ToList();
                }
            }
            catch (Exception ex)
            {
                // Raports keeps its previous contents, and the completed handler shows this text
                // instead of binding the grid.
                errMsg = "Wystąpił błąd: " + ex.Message;
                return;
            }
        }

        private void bwLoad_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!string.IsNullOrEmpty(errMsg))
            {
                MessageBox.Show(errMsg, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Runs on the UI thread, so the grid is bound here and not inside DoWork.
                dgProdukty.DataSource = Raports;
            }
            radWaitingBar1.StopWaiting();
        }

        private void ekspotujDoPlikuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                filePath = string.Empty;

                using (var sfd = new SaveFileDialog())
                {
                    sfd.Filter = "(*.xlsx)|*.xlsx";
                    sfd.FilterIndex = 1;
                    sfd.RestoreDirectory = true;

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        filePath = sfd.FileName;

                        radWaitingBar1.Text = "Ekportuję dane...";
                        radWaitingBar1.AssociatedControl = dgProdukty;
                        radWaitingBar1.StartWaiting();

                        bwExport.RunWorkerAsync();
                    }
                    else
                    {
                        // On cancel neither the waiting bar nor the export worker is started.
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = "Wystąpił błąd: " + ex.Message;
                MessageBox.Show(errMsg, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            errMsg = string.Empty;
            try
            {
                // Writes the grid's current columns and rows to the path stored in filePath before
                // the worker started.
                GridViewSpreadExport exporter = new GridViewSpreadExport(dgProdukty);
                SpreadExportRenderer renderer = new SpreadExportRenderer();
                exporter.RunExport(this.filePath, renderer);
            }
            catch (Exception ex)
            {
                errMsg = "Wystąpił błąd: " + ex.Message;
            }
        }

        private void bwExport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!string.IsNullOrEmpty(errMsg))
            {
                MessageBox.Show(errMsg, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Eksport zakończony pomyślnie.", "Sukces", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // The bar stops only after the user closes whichever message box was shown.
            radWaitingBar1.StopWaiting();
        }
    }
}
