// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): the task dialog, the notify icon and the desktop
// alert, built on System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>Items of a given kind owned by an element (here: the radio buttons of a task dialog page).</summary>
    public class RadItemOwnerGenericCollection<T> : RadItemCollection where T : RadItem
    {
    }

    public class RadRadioButtonElement : RadItem
    {
    }

    public class RadTaskDialogRadioButton : RadRadioButtonElement
    {
    }

    public enum RadTaskDialogIconImage { CircleCheckmarkGreen }

    /// <summary>Icon of a task dialog page; SvgImage is the picture drawn beside the heading.</summary>
    public class RadTaskDialogIcon
    {
        private RadTaskDialogIcon(Color band)
        {
            Band = band;
        }

        public static RadTaskDialogIcon ShieldSuccessGreenBar
        {
            get { return new RadTaskDialogIcon(Color.FromArgb(16, 124, 16)); }
        }

        internal Color Band { get; private set; }

        public Image SvgImage { get; set; }

        /// <summary>Draws the named picture at the given size.</summary>
        public static Image GetSvgImage(RadTaskDialogIconImage image, Size size)
        {
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(16, 124, 16)))
                    g.FillEllipse(brush, 0, 0, size.Width - 1, size.Height - 1);
                using (Pen pen = new Pen(Color.White, Math.Max(2f, size.Width / 10f)))
                    g.DrawLines(pen, new[]
                    {
                        new PointF(size.Width * 0.28f, size.Height * 0.52f),
                        new PointF(size.Width * 0.44f, size.Height * 0.68f),
                        new PointF(size.Width * 0.74f, size.Height * 0.34f)
                    });
            }
            return bitmap;
        }
    }

    public class RadTaskDialogButton
    {
        public string Text { get; set; }

        public event EventHandler Click;

        internal void PerformClick()
        {
            EventHandler handler = Click;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    public class RadTaskDialogPage
    {
        private readonly System.Collections.ObjectModel.Collection<RadTaskDialogButton> commandAreaButtons = new System.Collections.ObjectModel.Collection<RadTaskDialogButton>();

        public string Caption { get; set; }

        public string Heading { get; set; }

        public string Text { get; set; }

        public RadTaskDialogIcon Icon { get; set; }

        public RadItemOwnerGenericCollection<RadTaskDialogRadioButton> RadioButtons { get; set; }

        public RadTaskDialogButton DefaultButton { get; set; }

        public System.Collections.ObjectModel.Collection<RadTaskDialogButton> CommandAreaButtons
        {
            get { return commandAreaButtons; }
        }
    }

    /// <summary>Shows a task dialog page as a modal window: icon, heading, text, radio buttons and command buttons.</summary>
    public static class RadTaskDialog
    {
        /// <summary>
        /// Returns nothing in this stub, while Telerik's ShowDialog returns the button that closed
        /// the dialog.
        /// </summary>
        public static void ShowDialog(RadTaskDialogPage page)
        {
            using (Form form = new Form())
            {
                form.Text = page.Caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                FlowLayoutPanel body = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12), WrapContents = false };
                if (page.Icon != null && page.Icon.SvgImage != null)
                    body.Controls.Add(new PictureBox { Image = page.Icon.SvgImage, SizeMode = PictureBoxSizeMode.AutoSize });
                if (!string.IsNullOrEmpty(page.Heading))
                    body.Controls.Add(new Label { Text = page.Heading, AutoSize = true, Font = new Font(form.Font.FontFamily, form.Font.Size + 3, FontStyle.Bold),
                        ForeColor = page.Icon != null ? page.Icon.Band : SystemColors.ControlText, MaximumSize = new Size(480, 0) });
                if (!string.IsNullOrEmpty(page.Text))
                    body.Controls.Add(new Label { Text = page.Text, AutoSize = true, MaximumSize = new Size(480, 0) });
                if (page.RadioButtons != null)
                {
                    bool first = true;
                    foreach (RadItem item in page.RadioButtons)
                    {
                        body.Controls.Add(new RadioButton { Text = item.Text, Tag = item.Tag, AutoSize = true, Checked = first });
                        first = false;
                    }
                }
                FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
                foreach (RadTaskDialogButton command in page.CommandAreaButtons.Reverse())
                {
                    RadTaskDialogButton current = command;
                    Button button = new Button { Text = command.Text, AutoSize = true };
                    button.Click += (s, e) =>
                    {
                        current.PerformClick();
                        form.Close();
                    };
                    buttons.Controls.Add(button);
                    if (command == page.DefaultButton)
                        form.AcceptButton = button;
                }
                body.Controls.Add(buttons);
                form.Controls.Add(body);
                form.ShowDialog();
            }
        }
    }

    /// <summary>Tray icon that shows balloon tips.</summary>
    public class RadNotifyIcon : Component
    {
        private readonly NotifyIcon notifyIcon = new NotifyIcon();

        public string ThemeName { get; set; }

        public Icon TrayIcon
        {
            get { return notifyIcon.Icon; }
            set { notifyIcon.Icon = value; }
        }

        public Icon BalloonIcon { get; set; }

        public bool ShowTrayIcon
        {
            get { return notifyIcon.Visible; }
            set { notifyIcon.Visible = value; }
        }

        /// <summary>Shows a balloon tip with the given icon for the given number of seconds, with a sound if asked.</summary>
        public void ShowBalloonTip(string title, string text, Icon icon, bool playSound, int seconds)
        {
            if (icon != null)
                notifyIcon.Icon = icon;
            else if (BalloonIcon != null)
                notifyIcon.Icon = BalloonIcon;
            if (playSound)
                SystemSounds.Asterisk.Play();
            notifyIcon.ShowBalloonTip(seconds * 1000, title, text, ToolTipIcon.None);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                notifyIcon.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Desktop alert; part 003 only names the type in a using static directive.</summary>
    public class RadDesktopAlert : Component
    {
    }
}
