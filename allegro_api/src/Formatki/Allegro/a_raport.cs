/*
 * Read-only window that shows one of four result lists and a row count under it; Load chooses the
 * list and the matching title.
 */
using allegro_api.Models;
using allegro_api.obiekty.Allegro;
using System;
using System.Collections.Generic;

namespace allegro_api.Formatki.Allegro
{
    /// <summary>
    /// Report shown after a run: offers exported (xProducts), orders imported (xOrders), documents
    /// sent (xDownloads) or waybills made (xWayBills). The first list set is shown in the grid.
    /// </summary>
    public partial class a_raport : Telerik.WinControls.UI.RadForm
    {
        public List<RapProdukt> xProducts { get; set; }
        public List<AllegroReportViewModel> xOrders { get; set; }
        public List<AllegroDownloadViewModel> xDownloads { get; set; }
        public List<RapWayBill> xWayBills { get; set; }

        public a_raport()
        {
            InitializeComponent();
        }

        private void a_raport_Load(object sender, EventArgs e)
        {
            // Only the first non-null list in this order is shown, so setting both xProducts and
            // xOrders hides the orders. An empty but non-null list still wins and shows "Ilość:
            // 0".
            if (xProducts != null)
            {
                this.Text = "Raport - Aukcje";
                this.dGRaport.DataSource = xProducts;
                this.lbIlosc.Text = string.Format("Ilość: {0}", xProducts.Count);
            }
            else if (xOrders != null)
            {
                this.Text = "Raport - Zamówienia";
                this.dGRaport.DataSource = xOrders;
                this.lbIlosc.Text = string.Format("Ilość: {0}", xOrders.Count);
            }
            else if (xDownloads != null)
            {
                this.Text = "Raport - Dokumenty";
                this.dGRaport.DataSource = xDownloads;
                this.lbIlosc.Text = string.Format("Ilość: {0}", xDownloads.Count);
            }
            else if (xWayBills != null)
            {
                this.Text = "Raport - Listy przewozowe";
                this.dGRaport.DataSource = xWayBills;
                this.lbIlosc.Text = string.Format("Ilość: {0}", xWayBills.Count);
            }
            // When no list is set, the grid stays unbound and the label stays empty; otherwise the
            // columns are fitted to their content after binding.
            this.dGRaport.BestFitColumns();
        }

        private void butZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
