// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): the navigation view and its pages, built on
// System.Windows.Forms.TabControl and TabPage.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A page of a navigation view: a tab page whose image is shown on its tab.</summary>
    public class RadPageViewPage : TabPage
    {
        private Image image;

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                RadNavigationView view = Parent as RadNavigationView;
                if (view != null)
                    view.ShowImage(this);
            }
        }

        /// <summary>Size of the page's item in the navigation strip.</summary>
        public SizeF ItemSize { get; set; }
    }

    /// <summary>Navigation view on a tab control: each page is a tab, the selected page is the selected tab.</summary>
    public class RadNavigationView : TabControl, ISupportInitialize
    {
        public string ThemeName { get; set; }

        public event EventHandler SelectedPageChanged;

        public RadPageViewPage SelectedPage
        {
            get { return SelectedTab as RadPageViewPage; }
            set { SelectedTab = value; }
        }

        /// <summary>Height of the page items.</summary>
        public int HeaderHeight
        {
            get { return ItemSize.Height; }
            set { ItemSize = new Size(ItemSize.Width, value); }
        }

        internal void ShowImage(RadPageViewPage page)
        {
            if (page.Image == null)
                return;
            if (ImageList == null)
                ImageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            ImageList.Images.Add(page.Image);
            page.ImageIndex = ImageList.Images.Count - 1;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            RadPageViewPage page = e.Control as RadPageViewPage;
            if (page != null)
                ShowImage(page);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EventHandler handler = SelectedPageChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
