// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): menu items and the context menu, shown through a
// System.Windows.Forms.ContextMenuStrip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadMenuItem : RadItem
    {
        private readonly RadItemCollection items = new RadItemCollection();

        public RadMenuItem()
        {
        }

        public RadMenuItem(string text)
        {
            Text = text;
        }

        public event EventHandler Click;

        public RadItemCollection Items
        {
            get { return items; }
        }

        internal void PerformClick()
        {
            EventHandler handler = Click;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    public class RadMenuSeparatorItem : RadItem
    {
    }

    /// <summary>Context menu of menu items; Show builds a context menu strip of them and opens it at the point.</summary>
    public class RadContextMenu : Component
    {
        private readonly RadItemCollection items = new RadItemCollection();

        public RadItemCollection Items
        {
            get { return items; }
        }

        /// <summary>
        /// This stub opens a WinForms ContextMenuStrip, built anew on each call and disposed after
        /// it closes, instead of Telerik's own themed drop-down menu.
        /// </summary>
        public void Show(Control control, Point location)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            AddItems(strip.Items, items);
            strip.Closed += (s, e) => control.BeginInvoke(new Action(strip.Dispose));
            strip.Show(control, location);
        }

        private static void AddItems(ToolStripItemCollection target, RadItemCollection source)
        {
            foreach (RadItem item in source)
            {
                if (item is RadMenuSeparatorItem)
                {
                    target.Add(new ToolStripSeparator());
                    continue;
                }
                RadMenuItem menuItem = item as RadMenuItem;
                ToolStripMenuItem stripItem = new ToolStripMenuItem(item.Text);
                if (menuItem != null)
                {
                    AddItems(stripItem.DropDownItems, menuItem.Items);
                    stripItem.Click += (s, e) => menuItem.PerformClick();
                }
                target.Add(stripItem);
            }
        }
    }
}
