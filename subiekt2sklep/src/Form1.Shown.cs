/*
 * Shows a waiting bar while InicjalizacjaMetod runs on a thread-pool thread. The bar is hidden and
 * the menu item is enabled afterwards, even if initialization throws.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        private async void Form1_Shown(object sender, EventArgs e)
        {
            rWaitingBar.Visible = true;
            rWaitingBar.AssociatedControl = this;
            rWaitingBar.StartWaiting();

            try
            {
                // Task.Run keeps the UI thread free, so the bar animates. The await resumes on the
                // UI thread, so the finally block can touch controls safely.
                await Task.Run(() => InicjalizacjaMetod());
            }
            finally
            {
                rWaitingBar.StopWaiting();
                rWaitingBar.Visible = false;
                odświeżDaneToolStripMenuItem.Enabled = true;
            }
        }
    }
}
