/*
 * A login dialog whose controls are built in code on Load. The settings list is filled from the
 * sklepy table. Zaloguj looks up a user in AppUsers by exact name and password. A match stores the
 * user and the selected setting id and closes the form, while a failed lookup keeps the form open.
 * Closing through Anuluj or the window leaves AppUser null and IdUstawienia 0, so the caller reads
 * these properties after the dialog closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki
{
    /// <summary>
    /// Logowanie użytkownika programu (tabela AppUsers), gdy są w niej użytkownicy, i wybór ustawienia
    /// sklepu, z którym program ma pracować. Po zamknięciu AppUser jest null, gdy logowanie się nie udało.
    /// </summary>
    public class fLogin : Form
    {
        private TextBox txtUser, txtPwd;
        private ComboBox cbUstawienie;

        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        public AppUser AppUser { get; private set; }
        public int IdUstawienia { get; private set; }

        public fLogin()
        {
            StartPosition = FormStartPosition.CenterScreen;
            // Building in Load rather than in the constructor means the settings are read from the
            // database only when the dialog is shown.
            Load += (s, e) => Zbuduj();
        }

        private void Zbuduj()
        {
            Text = "Logowanie";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            var uklad = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8), AutoSize = true };
            txtUser = new TextBox { Width = 220 };
            txtPwd = new TextBox { Width = 220, UseSystemPasswordChar = true };
            // The list binds to sklepy rows, showing s_Nazwa and yielding s_Id as the selected
            // value.
            cbUstawienie = new ComboBox { Width = 220, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "s_Nazwa", ValueMember = "s_Id" };
            var btZaloguj = new Button { Text = "Zaloguj", AutoSize = true };
            var btAnuluj = new Button { Text = "Anuluj", AutoSize = true };
            btZaloguj.Click += (o, a) => Zaloguj();
            btAnuluj.Click += (o, a) => Close();
            uklad.Controls.Add(new Label { Text = "Użytkownik:", AutoSize = true }, 0, 0);
            uklad.Controls.Add(txtUser, 1, 0);
            uklad.Controls.Add(new Label { Text = "Hasło:", AutoSize = true }, 0, 1);
            uklad.Controls.Add(txtPwd, 1, 1);
            uklad.Controls.Add(new Label { Text = "Ustawienie:", AutoSize = true }, 0, 2);
            uklad.Controls.Add(cbUstawienie, 1, 2);
            var przyciski = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            przyciski.Controls.AddRange(new Control[] { btAnuluj, btZaloguj });
            uklad.Controls.Add(przyciski, 1, 3);
            Controls.Add(uklad);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Enter triggers Zaloguj and Esc triggers Anuluj.
            AcceptButton = btZaloguj;
            CancelButton = btAnuluj;
            try
            {
                // If this read fails, the list stays empty and the error is logged and shown.
                // Login can still be attempted, but IdUstawienia will then be 0.
                using (var db = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                {
                    cbUstawienie.DataSource = db.sklepy.OrderBy(x => x.s_Nazwa).ToList();
                }
                // The setting currently in use is preselected when its id is positive.
                if (Form1.SklepId > 0)
                    cbUstawienie.SelectedValue = Form1.SklepId;
            }
            catch (Exception ex)
            {
                Blad("Błąd odczytu ustawień: " + ex.Message);
            }
        }

        private void Zaloguj()
        {
            try
            {
                // The user name is trimmed, but the password is compared exactly as typed, so
                // spaces around it count.
                string user = txtUser.Text.Trim();
                string pwd = txtPwd.Text;
                using (var db = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                {
                    AppUser = db.AppUsers.Where(x => x.UserName == user && x.Pwd == pwd).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                // A database error leaves the form open, and the user can try again.
                Blad("Błąd logowania: " + ex.Message);
                return;
            }
            if (AppUser == null)
            {
                MessageBox.Show(this, "Nieprawidłowy użytkownik lub hasło.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // With no selection, or a selected value that is not an int, IdUstawienia becomes 0.
            // That is the same value a cancelled dialog leaves.
            IdUstawienia = cbUstawienie.SelectedValue is int id ? id : 0;
            Close();
        }

        private void Blad(string tekst)
        {
            // Logging is skipped when evLog is not set, and the message box is shown either way.
            evLog?.WriteEntry(tekst, bralaVik.Helpers.New.EventType.Error);
            MessageBox.Show(this, tekst, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
