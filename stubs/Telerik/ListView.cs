// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): the list view and its data items, built on
// System.Windows.Forms.ListView.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class ListViewDataItem
    {
        private readonly ListViewItem item;

        public ListViewDataItem(string text)
        {
            item = new ListViewItem(text);
        }

        internal ListViewItem Item
        {
            get { return item; }
        }

        public Color ForeColor
        {
            get { return item.ForeColor; }
            set { item.ForeColor = value; }
        }
    }

    public class ListViewDataItemCollection
    {
        private readonly ListView owner;

        internal ListViewDataItemCollection(ListView owner)
        {
            this.owner = owner;
        }

        public void Add(ListViewDataItem item)
        {
            owner.Items.Add(item.Item);
            item.Item.EnsureVisible();
        }
    }

    /// <summary>List of text items; AllowEdit and AllowRemove decide whether the user may rename or delete an item.</summary>
    public class RadListView : ListView, ISupportInitialize
    {
        private ListViewDataItemCollection items;

        public RadListView()
        {
            View = View.List;
            AllowEdit = true;
            AllowRemove = true;
        }

        /// <summary>
        /// ThemeName is only stored here and leaves the system list view's look unchanged, whereas
        /// in Telerik setting it applies the named theme to the control.
        /// </summary>
        public string ThemeName { get; set; }

        public new ListViewDataItemCollection Items
        {
            get { return items ?? (items = new ListViewDataItemCollection(this)); }
        }

        public bool AllowEdit
        {
            get { return LabelEdit; }
            set { LabelEdit = value; }
        }

        public bool AllowRemove { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete && AllowRemove)
            {
                foreach (ListViewItem selected in SelectedItems)
                    base.Items.Remove(selected);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
