/*
 * Shows one of three report lists in a read-only grid, and lets the user drill into error texts
 * and timing logs. Callers assign xReport, xReportReceipt or xOrders before the form is shown,
 * because the Load handler reads them to choose the data source and the columns to hide. It then
 * best-fits the columns and caps the window width at their total. Double-clicking a cell opens the
 * full error text or the order's timing log, and copying puts only the current cell's value on the
 * clipboard.
 */
using bralaVik.web;
using subiekt2sklep.Formatki.Sklep;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_rap : RadForm
    {
        /// <summary>
        /// Set to true only in Load, when neither invoice nor receipt report is given, so that
        /// CellDoubleClick knows rows come from xOrders.
        /// </summary>
        private bool isOrders = false;
        private List<ReportViewModel> _oReports = null;
        /// <summary>
        /// Used as the data source only when both xReport and xReportReceipt are null.
        /// </summary>
        public List<ReportViewModel> xOrders
        {
            get { return _oReports; }
            set { _oReports = value; }
        }

        private List<Sklep.sklep_invoice.Raport> _oReport = null;
        public List<Sklep.sklep_invoice.Raport> xReport
        {
            get { return _oReport; }
            set { _oReport = value; }
        }

        private List<Sklep.sklep_receipt.RaportReceipt> _oReportReceipt = null;
        public List<Sklep.sklep_receipt.RaportReceipt> xReportReceipt
        {
            get { return _oReportReceipt; }
            set { _oReportReceipt = value; }
        }

        /// <summary>
        /// Lista debugow do sledzenia 
        /// </summary>
        public List<TimeDebug> lDebugs = null;

        public sklep_rap()
        {
            lDebugs = new List<TimeDebug>();
            InitializeComponent();
        }
        private void sklep_rap_Load(object sender, EventArgs e)
        {
            try
            {

                // The checks run in priority order: if several lists are assigned, xReport wins,
                // then xReportReceipt.
                if (xReport != null)
                {
                    this.dGVrap.DataSource = xReport;
                    // Columns are looked up by string name, so these names must match property
                    // names of the bound item type.
                    this.dGVrap.Columns["Pref"].IsVisible = false;
                    this.dGVrap.Columns["num"].IsVisible = false;
                    this.dGVrap.Columns["id"].IsVisible = false;
                    this.dGVrap.Columns["allwegro"].AllowResize = true;
                }
                else if (xReportReceipt != null)
                {
                    this.dGVrap.DataSource = xReportReceipt;
                    this.dGVrap.Columns["Pref"].IsVisible = false;
                    this.dGVrap.Columns["num"].IsVisible = false;
                    this.dGVrap.Columns["id"].IsVisible = false;
                    this.dGVrap.Columns["allwegro"].AllowResize = true;
                }
                else
                {
                    isOrders = true;
                    this.dGVrap.DataSource = xOrders;
                    this.dGVrap.Columns["Id"].IsVisible = false;
                    this.dGVrap.Columns["emoIdDokument"].IsVisible = false;
                    this.dGVrap.Columns["emoIdKlient"].IsVisible = false;
                    this.dGVrap.Columns["Waluta"].AllowResize = true;
                    this.dGVrap.Columns["PhotosZArchiwum"].IsVisible = false;
                }
                // Columns are fitted before SetWindowSize so the widths it adds up reflect the
                // actual cell contents.
                this.dGVrap.MasterTemplate.BestFitColumns(Telerik.WinControls.UI.BestFitColumnMode.AllCells);
                SetWindowSize();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Nastąpił krytyczny błąd:\r\n" + ex.Message, ""
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ustawia szerokość okna
        /// </summary>
        private void SetWindowSize()
        {
            // The sum of visible column widths plus 20 becomes the maximum width, e.g. visible
            // widths 100, 250 and 80 give 450. The height is capped at 621.
            int width = 20;
            foreach (GridViewDataColumn c in this.dGVrap.Columns)
            {
                if (c.IsVisible)
                {
                    width = width + c.Width;
                }
            }
            this.MaximumSize = new System.Drawing.Size(width, 621);
            this.dGVrap.MasterTemplate.BestFitColumns(Telerik.WinControls.UI.BestFitColumnMode.AllCells);
        }

        private void dGVrap_Copying(object sender, GridViewClipboardEventArgs e)
        {
            // The grid's own copy is always cancelled, so only the current cell's value reaches
            // the clipboard. Nothing is copied when that value is null or empty.
            e.Cancel = true;
            if (!string.IsNullOrEmpty((this.dGVrap.CurrentCell as GridCellElement)?.Value?.ToString()))
            {
                Clipboard.SetText((((this.dGVrap.CurrentCell as GridCellElement)?.Value)).ToString());
            }
        }

        /// <summary>
        /// jesli error w komorce, to otwiera okno z pelnym opisem
        /// </summary>
        private void dGVrap_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // An index of -1 means the click was not on a data row, which leads to the form-level
            // timing list instead.
            if (e.Row.Index > -1)
            {
                if (e.Column.Name == "errors")
                {
                    // A null error cell does nothing.
                    if (this.dGVrap.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    {
                        new Subiekt.s_errorOpis("Opis błędu") { ErrMsg = (this.dGVrap.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).ToString() }.ShowDialog();
                        return;
                    }
                }
                else if (isOrders)
                {
                    // The Id cell is unboxed straight to long, then used to find the matching
                    // order and open its own Debugs list.
                    long id = (long)e.Row.Cells["Id"].Value;
                    var zamowienie = xOrders.Where(x => x.Id == id).FirstOrDefault();
                    new rapTime_cs() { lDebug = zamowienie.Debugs }.ShowDialog();
                }
            }
            else
            {
                // lDebugs is created in the constructor and filled by callers. An empty list opens
                // no window.
                if (lDebugs != null && lDebugs.Count > 0)
                {
                    new rapTime_cs() { lDebug = lDebugs }.ShowDialog();
                }
            }

        }
    }
}
