/*
 * Shows action descriptions in a small dialog centred on its parent, with a placeholder line when
 * the list is null or empty.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace emoToolKit.Helpers
{
    /// <summary>Lista akcji automatycznych wykonanych na dokumencie.</summary>
    public class AutomatActionsForm : Form
    {
        public AutomatActionsForm(Icon icon, List<string> actions)
        {
            Text = "Akcje automatyczne";
            if (icon != null)
                Icon = icon;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(480, 320);
            var list = new ListBox { Dock = DockStyle.Fill };
            if (actions != null)
                foreach (var action in actions)
                    list.Items.Add(action);
            if (list.Items.Count == 0)
                list.Items.Add("Na dokumencie nie wykonano akcji automatycznych.");
            // DialogResult OK lets the button close the form when it is shown with ShowDialog, and
            // as AcceptButton it also answers Enter.
            var close = new Button { Text = "Zamknij", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(list);
            Controls.Add(close);
            AcceptButton = close;
        }
    }
}
