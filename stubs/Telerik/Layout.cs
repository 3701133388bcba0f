// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): the layout control and the data layout. Each
// layout item places its control in its bounds, scaled with the layout control's size, with its text drawn
// before the control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum RadVerticalAlignment { Stretch, Top, Center, Bottom }

    public class LayoutControlItem : RadItem
    {
        public Control AssociatedControl { get; set; }

        public Rectangle Bounds { get; set; }

        public RadVerticalAlignment ControlVerticalAlignment { get; set; }

        /// <summary>
        /// TextRenderingHint, DisabledTextRenderingHint and UseCompatibleTextRendering are only
        /// stored in this stub, because OnPaint always draws item text with TextRenderer; in
        /// Telerik these settings change how the item's text is rendered.
        /// </summary>
        public TextRenderingHint TextRenderingHint { get; set; }

        public TextRenderingHint DisabledTextRenderingHint { get; set; }

        public bool UseCompatibleTextRendering { get; set; }
    }

    public class RadLayoutControl : Panel, ISupportInitialize
    {
        private readonly RadItemCollection items = new RadItemCollection();
        private Size designSize;

        public RadLayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public RadItemCollection Items
        {
            get { return items; }
        }

        public bool DrawBorder
        {
            get { return BorderStyle != BorderStyle.None; }
            set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (designSize.IsEmpty && items.Count > 0 && !ClientSize.IsEmpty)
                designSize = ClientSize;
            if (designSize.IsEmpty)
                return;
            foreach (RadItem item in items)
            {
                LayoutControlItem layoutItem = item as LayoutControlItem;
                if (layoutItem == null || layoutItem.AssociatedControl == null)
                    continue;
                Rectangle bounds = Scale(layoutItem.Bounds);
                int textWidth = string.IsNullOrEmpty(layoutItem.Text) ? 0 : TextRenderer.MeasureText(layoutItem.Text, Font).Width + 6;
                Control control = layoutItem.AssociatedControl;
                int height = layoutItem.ControlVerticalAlignment == RadVerticalAlignment.Top ? Math.Min(control.Height, bounds.Height) : bounds.Height;
                control.SetBounds(bounds.X + textWidth, bounds.Y, Math.Max(0, bounds.Width - textWidth), height);
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (RadItem item in items)
            {
                LayoutControlItem layoutItem = item as LayoutControlItem;
                if (layoutItem == null || string.IsNullOrEmpty(layoutItem.Text))
                    continue;
                Rectangle bounds = Scale(layoutItem.Bounds);
                int height = layoutItem.AssociatedControl != null ? Math.Min(layoutItem.AssociatedControl.Height, bounds.Height) : bounds.Height;
                TextRenderer.DrawText(e.Graphics, layoutItem.Text, Font, new Rectangle(bounds.X, bounds.Y, bounds.Width, height), ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }

        private Rectangle Scale(Rectangle bounds)
        {
            if (designSize.Width <= 0 || designSize.Height <= 0)
                return bounds;
            double x = ClientSize.Width / (double)designSize.Width;
            double y = ClientSize.Height / (double)designSize.Height;
            return Rectangle.FromLTRB((int)(bounds.Left * x), (int)(bounds.Top * y), (int)(bounds.Right * x), (int)(bounds.Bottom * y));
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            designSize = ClientSize;
            PerformLayout();
        }
    }

    /// <summary>Data layout: a panel holding a layout control that fills it.</summary>
    public class RadDataLayout : Panel, ISupportInitialize
    {
        private readonly RadLayoutControl layoutControl = new RadLayoutControl();

        public RadDataLayout()
        {
            layoutControl.Dock = DockStyle.Fill;
            Controls.Add(layoutControl);
        }

        public RadLayoutControl LayoutControl
        {
            get { return layoutControl; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
