using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Explicit values starting at 1 leave 0 free as "no document"; code that stores or
        /// compares these numbers depends on them staying fixed.
        /// </summary>
        internal enum OpenDocument
        {
            Orders = 1,
            Invoices = 2,
            Receipts = 3
        }

        private async void odświeżDaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            rWaitingBar.Visible = true;
            rWaitingBar.AssociatedControl = this;
            rWaitingBar.StartWaiting();
            try
            {
                // The refresh runs on a pool thread so the form keeps painting the waiting bar;
                // anything OdswiezDane touches on the form must be marshalled back to the UI
                // thread.
                await Task.Run(() => OdswiezDane());
            }
            finally
            {
                rWaitingBar.StopWaiting();
                rWaitingBar.Visible = false;
                // Runs even when the refresh throws, so the menu item is re-enabled in every case.
                odświeżDaneToolStripMenuItem.Enabled = true;
            }
        }
    }
}
