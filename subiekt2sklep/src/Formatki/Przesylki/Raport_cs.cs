/*
 * Displays a list of orders in a read-only grid; the list is bound when the form loads, so callers
 * assign lOrders before showing the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static subiekt2sklep.Formatki.Przesylki.UniversalControl;

namespace subiekt2sklep.Formatki.Przesylki
{
    public partial class Raport_cs : Telerik.WinControls.UI.RadForm
    {
        List<Order> _lOrders;
        public List<Order> lOrders { get => _lOrders; set => _lOrders = value; }

        public Raport_cs()
        {
            // Without an assigned list, the grid binds to this empty one.
            _lOrders = new List<Order>(); 
            InitializeComponent();
        }

        private void Raport_cs_Load(object sender, EventArgs e)
        {
            dGVRaport.DataSource = lOrders;    
        }
    }
}
