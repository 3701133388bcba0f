/*
 * Lays out a settings form as a two-column table of label/control rows that fills the form, plus a
 * strip of buttons along the bottom. Each Pole or Opis call appends to the table in call order and
 * then resizes the form's client height to fit, capped at 700 pixels, with AutoScroll covering the
 * rest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace emoToolKit.formatki
{
    /// <summary>Proste rozmieszczenie pól okien ustawień: etykieta i pole w wierszu, przyciski na dole.</summary>
    internal class UkladOkna
    {
        private readonly Form form;
        private readonly TableLayoutPanel table;
        private readonly FlowLayoutPanel buttons;

        public UkladOkna(Form form, string title, int width = 520)
        {
            this.form = form;
            form.Text = title;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(width, 120);
            form.AutoScroll = true;

            table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            // Labels get a fixed 180 pixels, and the control column takes all the remaining width.
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(4) };
            // The buttons panel is added after the table, so it docks first and the fill-docked
            // table takes only the space above it.
            form.Controls.Add(table);
            form.Controls.Add(buttons);
        }

        public T Pole<T>(string etykieta, T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            // The table fills its cells row by row across two columns, so each label has to be
            // added just before its control for the pair to share a row.
            table.Controls.Add(new Label { Text = etykieta, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 7, 3, 3) });
            table.Controls.Add(control);
            // Example: a table preferring 200 pixels with the 40-pixel button strip gives a client
            // height of 256.
            form.ClientSize = new Size(form.ClientSize.Width, Math.Min(700, table.PreferredSize.Height + buttons.Height + 16));
            return control;
        }

        public TextBox Tekst(string etykieta, string wartosc, bool haslo = false)
        {
            return Pole(etykieta, new TextBox { Text = wartosc ?? string.Empty, UseSystemPasswordChar = haslo });
        }

        public CheckBox Znacznik(string etykieta, bool wartosc)
        {
            return Pole(etykieta, new CheckBox { Checked = wartosc });
        }

        public NumericUpDown Liczba(string etykieta, decimal wartosc, decimal max = 100000)
        {
            // The value is clamped to 0..max before it is assigned, because NumericUpDown rejects
            // values outside its range. For example, -5 becomes 0 and 150000 becomes 100000 with
            // the default max.
            return Pole(etykieta, new NumericUpDown { Maximum = max, Value = Math.Max(0, Math.Min(max, wartosc)) });
        }

        public Label Opis(string tekst)
        {
            var label = new Label { Text = tekst, AutoSize = true, MaximumSize = new Size(form.ClientSize.Width - 30, 0), Margin = new Padding(3, 6, 3, 6) };
            table.Controls.Add(label);
            // Spanning both columns keeps the next label in the first column.
            table.SetColumnSpan(label, 2);
            form.ClientSize = new Size(form.ClientSize.Width, Math.Min(700, table.PreferredSize.Height + buttons.Height + 16));
            return label;
        }

        public Button Przycisk(string tekst, EventHandler click)
        {
            var button = new Button { Text = tekst, AutoSize = true };
            button.Click += click;
            buttons.Controls.Add(button);
            return button;
        }
    }
}
