/*
 * Modal one-line text prompt. The static Show builds the dialog, shows it centred on its parent,
 * and returns the typed text on OK or null otherwise. The form is disposed either way.
 */
using System.Windows.Forms;

namespace subiekt2sklep
{
    public class InputBox : Form
    {
        private TextBox txt;
        private Button ok;
        private Button cancel;

        /// <summary>
        /// Reads the live text box, so it is only meaningful before the dialog is disposed.
        /// </summary>
        public string Result
        {
            get { return txt.Text; }
        }

        public InputBox(string title, string prompt)
        {
            Text = title;
            Width = 500;
            Height = 150;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            Label label = new Label { Left = 10, Top = 10, Width = 400, Text = prompt };
            txt = new TextBox { Left = 10, Top = 40, Width = 400 };
            // Setting DialogResult on each button closes the modal dialog with that result when
            // the button is clicked, with no click handler needed.
            ok = new Button { Text = "", Left = 210, Width = 75, Top = 70, DialogResult = DialogResult.OK };
            cancel = new Button { Text = "", Left = 295, Width = 75, Top = 70, DialogResult = DialogResult.Cancel };

            Controls.Add(label);
            Controls.Add(txt);
            Controls.Add(ok);
            Controls.Add(cancel);

            // Enter presses OK and Escape presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public static string Show(string title, string prompt)
        {
            using (InputBox inputBox = new InputBox(title, prompt))
            {
                if (inputBox.ShowDialog() == DialogResult.OK)
                {
                    return inputBox.Result;
                }
                // Cancel, Escape or closing the window all give null, unlike an OK with an empty
                // box, which gives an empty string.
                return null;
            }
        }
    }
}
