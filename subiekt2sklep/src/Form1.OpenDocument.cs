/*
 * Nested enum numbering three document kinds from one, so the default value zero matches none of
 * them.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        internal enum OpenDocument
        {
            Orders = 1,
            Invoices = 2,
            Receipts = 3
        }
    }
}
