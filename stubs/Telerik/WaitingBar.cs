// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): the waiting bar, a control that animates while
// work runs, and its element tree (bar element, content element, separator element, indicator elements).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public class BaseWaitingBarIndicatorElement : VisualElement
    {
        public TextRenderingHint TextRenderingHint { get; set; }

        public TextRenderingHint DisabledTextRenderingHint { get; set; }

        public bool UseCompatibleTextRendering { get; set; }
    }

    public class DotsSpinnerWaitingBarIndicatorElement : BaseWaitingBarIndicatorElement
    {
    }

    public class DotsRingWaitingBarIndicatorElement : BaseWaitingBarIndicatorElement
    {
    }

    /// <summary>Separator element of a dash-style waiting bar: Dash draws the moving part as dashes.</summary>
    public class WaitingBarSeparatorElement : VisualElement
    {
        private readonly RadWaitingBar owner;

        internal WaitingBarSeparatorElement(RadWaitingBar owner)
        {
            this.owner = owner;
        }

        public bool Dash
        {
            get { return owner.Dash; }
            set { owner.Dash = value; }
        }
    }

    public class WaitingBarContentElement : VisualElement
    {
        private readonly RadWaitingBar owner;

        internal WaitingBarContentElement(RadWaitingBar owner)
        {
            this.owner = owner;
            Children.Add(new WaitingBarSeparatorElement(owner));
        }

        public WaitingBarStyles WaitingStyle
        {
            get { return owner.WaitingStyle; }
            set { owner.WaitingStyle = value; }
        }
    }

    public class RadWaitingBarElement : VisualElement
    {
        private readonly RadWaitingBar owner;

        internal RadWaitingBarElement(RadWaitingBar owner)
        {
            this.owner = owner;
            Children.Add(new WaitingBarContentElement(owner));
        }

        public int WaitingSpeed
        {
            get { return owner.WaitingSpeed; }
            set { owner.WaitingSpeed = value; }
        }

        public Size WaitingIndicatorSize
        {
            get { return owner.WaitingIndicatorSize; }
            set { owner.WaitingIndicatorSize = value; }
        }
    }

    /// <summary>
    /// Animated waiting indicator. StartWaiting starts the animation; with an AssociatedControl the bar is first
    /// shown centred over that control, and StopWaiting hides it again. Calls from a worker thread are passed to
    /// the thread that owns the bar.
    /// </summary>
    public class RadWaitingBar : Control, ISupportInitialize
    {
        private readonly Timer timer = new Timer();
        private readonly RadWaitingBarElement element;
        /// <summary>
        /// Indicator elements added here are only stored. OnPaint never reads this collection,
        /// whereas in Telerik the indicators in WaitingIndicators are what the bar animates.
        /// </summary>
        private readonly Collection<BaseWaitingBarIndicatorElement> waitingIndicators = new Collection<BaseWaitingBarIndicatorElement>();
        private int waitingSpeed = 90;
        private int step;

        public RadWaitingBar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor, true);
            element = new RadWaitingBarElement(this);
            WaitingIndicatorSize = new Size(60, 60);
            timer.Tick += (s, e) =>
            {
                step++;
                Invalidate();
            };
            UpdateInterval();
        }

        public string ThemeName { get; set; }

        public Control AssociatedControl { get; set; }

        public WaitingBarStyles WaitingStyle { get; set; }

        public bool ShowText { get; set; }

        public Size WaitingIndicatorSize { get; set; }

        internal bool Dash { get; set; }

        /// <summary>Speed of the animation: the higher, the faster.</summary>
        public int WaitingSpeed
        {
            get { return waitingSpeed; }
            set
            {
                waitingSpeed = value;
                UpdateInterval();
            }
        }

        public Collection<BaseWaitingBarIndicatorElement> WaitingIndicators
        {
            get { return waitingIndicators; }
        }

        public RadElement GetChildAt(int index)
        {
            if (index != 0)
                throw new ArgumentOutOfRangeException("index");
            return element;
        }

        public void StartWaiting()
        {
            if (OnOwnerThread(StartWaiting))
                return;
            if (AssociatedControl != null && AssociatedControl.Parent != null && !IsDisposed)
            {
                // A table or flow layout would place the bar in a cell, so it goes to the first container above them.
                Control host = AssociatedControl.Parent;
                while ((host is TableLayoutPanel || host is FlowLayoutPanel) && host.Parent != null)
                    host = host.Parent;
                if (Parent != host)
                    host.Controls.Add(this);
                Rectangle bounds = AssociatedControl.Bounds;
                Point centre = new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
                if (host != AssociatedControl.Parent)
                    centre = host.PointToClient(AssociatedControl.Parent.PointToScreen(centre));
                Location = new Point(centre.X - Width / 2, centre.Y - Height / 2);
                Visible = true;
                BringToFront();
            }
            timer.Start();
        }

        public void StopWaiting()
        {
            if (OnOwnerThread(StopWaiting))
                return;
            timer.Stop();
            if (AssociatedControl != null)
                Visible = false;
            Invalidate();
        }

        public void ResetWaiting()
        {
            if (OnOwnerThread(ResetWaiting))
                return;
            step = 0;
            Invalidate();
        }

        private bool OnOwnerThread(Action action)
        {
            if (!InvokeRequired)
                return false;
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(action);
            return true;
        }

        private void UpdateInterval()
        {
            timer.Interval = Math.Max(15, 200 - Math.Min(185, waitingSpeed));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The colour is fixed and ThemeName is only stored, so a theme set on the bar does not
            // change how this stub paints. Telerik styles the bar from its theme.
            Color color = Color.FromArgb(30, 120, 200);
            Rectangle client = ClientRectangle;
            int textHeight = ShowText && !string.IsNullOrEmpty(Text) ? TextRenderer.MeasureText(Text, Font).Height + 4 : 0;
            Rectangle area = new Rectangle(client.X, client.Y, client.Width, Math.Max(0, client.Height - textHeight));
            // All four dot and ring styles are drawn as the same ring of eight fading dots, and
            // every other style as one sliding block. Styles that look different in Telerik look
            // alike here.
            switch (WaitingStyle)
            {
                case WaitingBarStyles.DotsSpinner:
                case WaitingBarStyles.DotsRing:
                case WaitingBarStyles.DotsSpinningCircle:
                case WaitingBarStyles.SegmentedRing:
                    DrawRing(g, area, color);
                    break;
                default:
                    DrawBar(g, area, color);
                    break;
            }
            if (textHeight > 0)
                TextRenderer.DrawText(g, Text, Font, new Rectangle(client.X, area.Bottom, client.Width, textHeight), ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        private void DrawRing(Graphics g, Rectangle area, Color color)
        {
            const int dots = 8;
            int size = Math.Min(Math.Min(area.Width, area.Height), Math.Min(WaitingIndicatorSize.Width, WaitingIndicatorSize.Height));
            if (size <= 8)
                size = Math.Min(area.Width, area.Height);
            float radius = size / 2f * 0.75f;
            float dot = Math.Max(3f, size / 8f);
            PointF centre = new PointF(area.X + area.Width / 2f, area.Y + area.Height / 2f);
            for (int i = 0; i < dots; i++)
            {
                double angle = 2 * Math.PI * i / dots - Math.PI / 2;
                int age = ((step - i) % dots + dots) % dots;
                int alpha = timer.Enabled ? 255 - age * 200 / dots : 90;
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, color)))
                    g.FillEllipse(brush, centre.X + (float)(Math.Cos(angle) * radius) - dot / 2, centre.Y + (float)(Math.Sin(angle) * radius) - dot / 2, dot, dot);
            }
        }

        private void DrawBar(Graphics g, Rectangle area, Color color)
        {
            int height = Math.Min(area.Height, 12);
            Rectangle track = new Rectangle(area.X + 2, area.Y + (area.Height - height) / 2, Math.Max(0, area.Width - 4), height);
            using (Pen pen = new Pen(Color.FromArgb(80, color)))
                g.DrawRectangle(pen, track);
            if (!timer.Enabled || track.Width <= 0)
                return;
            int width = Math.Max(10, track.Width / 4);
            int x = track.X + (step * 6) % (track.Width + width) - width;
            Rectangle moving = Rectangle.Intersect(track, new Rectangle(x, track.Y, width, track.Height));
            using (SolidBrush brush = new SolidBrush(color))
            {
                if (!Dash)
                {
                    g.FillRectangle(brush, moving);
                    return;
                }
                for (int dx = moving.X; dx < moving.Right; dx += 8)
                    g.FillRectangle(brush, dx, moving.Y, Math.Min(5, moving.Right - dx), moving.Height);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
