/*
 * Menu and button handlers for the auction-listing form's grid and work mode. Both mode items set
 * the caption and TrybPracy, then share one background load through bWload, with the waiting bar
 * shown over panel. The category item narrows dGProdukty to the current row's category path, the
 * clear button drops every filter, and Dispose releases the designer components.
 */
using Telerik.WinControls.Layouts;

namespace allegro_api.Formatki
{ 
    public partial class a_aukcje_nowe : Telerik.WinControls.UI.RadForm
    {
        private void rozwinWszystkoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Expands every group in the grid; nothing in this handler collapses them again.
            this.dGProdukty.MasterTemplate.AutoExpandGroups = true;
        }

        private void porownajCenyToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Text = "Wystaw aukcje - [Porównywanie aukcji]";
            this.TrybPracy = (int)obiekty.Allegro.szablon.TrybPracy.Porownywanie;

            // The load starts only while Auctions is empty and bWload is idle, so switching
            // between modes after data has loaded, or while the first load still runs, reuses it
            // instead of starting bWload again, which would throw while the worker is busy.
            if (this.Auctions.Count == 0 && !this.bWload.IsBusy)
            {
                this.radWaitingBar1.Text = "Trwa ładowanie danych...";
                // Ties the waiting bar to panel so its animation shows over that area during the
                // load.
                this.radWaitingBar1.AssociatedControl = this.panel;
                this.radWaitingBar1.StartWaiting();
                this.bWload.RunWorkerAsync();
            }
        }

        private void produktyzacjaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Text = "Wystaw aukcje - [Produktyzacja]";
            this.TrybPracy = (int)obiekty.Allegro.szablon.TrybPracy.Produktyzacja;

            // Same guard as in comparison mode, so whichever mode is picked first starts the one
            // shared load.
            if (this.Auctions.Count == 0 && !this.bWload.IsBusy)
            {
                this.radWaitingBar1.Text = "Trwa ładowanie danych...";
                this.radWaitingBar1.AssociatedControl = this.panel;
                this.radWaitingBar1.StartWaiting();
                this.bWload.RunWorkerAsync();
            }
        }

        private void butClearFilter_Click(object sender, System.EventArgs e)
        {
            // Removes every filter descriptor at once, including all category filters stacked by
            // the handler below.
            this.dGProdukty.FilterDescriptors.Clear();
        }

        private void filtrKategoriiToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // CurrentRow can be null or a non-data row, such as a group header, which has no
            // category cell to read.
            if (this.dGProdukty.CurrentRow != null && this.dGProdukty.CurrentRow is Telerik.WinControls.UI.GridViewDataRowInfo)
            {
                string ks = ((Telerik.WinControls.UI.GridViewDataRowInfo)this.dGProdukty.CurrentRow).Cells["KategoriaAllegroSciezka"].Value.ToString();
                // Contains matches any path that includes the text, so selecting a row with path
                // "A > B" also keeps rows under "A > B > C".
                Telerik.WinControls.Data.FilterDescriptor filter = new Telerik.WinControls.Data.FilterDescriptor("KategoriaAllegroSciezka", Telerik.WinControls.Data.FilterOperator.Contains, ks);
                // Adds to the existing descriptors rather than replacing them, so repeated use
                // narrows the grid further.
                this.dGProdukty.FilterDescriptors.Add(filter);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Zaznacz rekord do filtorwania", "Komunikat", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer created none, so the check avoids calling
            // Dispose on null.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
