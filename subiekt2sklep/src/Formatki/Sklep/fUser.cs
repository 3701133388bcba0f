using bralaVik.Helpers;
using subiekt2sklep.model;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace subiekt2sklep.Formatki.Sklep
{
    /// <summary>
    /// Okno użytkownika programu (tabela AppUsers), otwierane z zakładki użytkowników ustawień: bez AppUser dodaje
    /// nowego użytkownika, z AppUser zmienia wskazanego. Zapis idzie do bazy programu.
    /// </summary>
    public class fUser : Form
    {
        public EventLogHelper evLog { get; set; }

        /// <summary>Użytkownik do zmiany; null dodaje nowego.</summary>
        public AppUser AppUser { get; set; }

        private TextBox txtUserName;
        private TextBox txtPwd;
        private CheckBox chkIsAdmin;
        private CheckBox chkIsAddressEditable;
        private Button butZapisz;
        private Button butAnuluj;

        public fUser()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var lbUser = new Label { Text = "Użytkownik (e-mail):", Left = 12, Top = 15, Width = 130 };
            txtUserName = new TextBox { Left = 150, Top = 12, Width = 220 };
            var lbPwd = new Label { Text = "Hasło:", Left = 12, Top = 45, Width = 130 };
            txtPwd = new TextBox { Left = 150, Top = 42, Width = 220, UseSystemPasswordChar = true };
            chkIsAdmin = new CheckBox { Text = "Administrator", Left = 150, Top = 72, Width = 220 };
            chkIsAddressEditable = new CheckBox { Text = "Może zmieniać adresy", Left = 150, Top = 97, Width = 220 };
            butZapisz = new Button { Text = "Zapisz", Left = 214, Top = 130, Width = 75 };
            butAnuluj = new Button { Text = "Anuluj", Left = 295, Top = 130, Width = 75, DialogResult = DialogResult.Cancel };
            butZapisz.Click += butZapisz_Click;
            Controls.AddRange(new Control[] { lbUser, txtUserName, lbPwd, txtPwd, chkIsAdmin, chkIsAddressEditable, butZapisz, butAnuluj });
            Text = "Użytkownik";
            ClientSize = new System.Drawing.Size(384, 166);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = butZapisz;
            CancelButton = butAnuluj;
            Load += fUser_Load;
        }

        private void fUser_Load(object sender, EventArgs e)
        {
            // With no user given the fields stay empty for a new entry.
            if (AppUser == null) return;
            txtUserName.Text = AppUser.UserName;
            txtPwd.Text = AppUser.Pwd;
            chkIsAdmin.Checked = AppUser.IsAdmin;
            chkIsAddressEditable.Checked = AppUser.IsAddressEditable;
        }

        /// <summary>Checks the name, then adds or updates the user; the window closes only after a successful save.</summary>
        private void butZapisz_Click(object sender, EventArgs e)
        {
            // A name of only spaces is rejected. The saved name is trimmed, but the password is
            // not.
            if (string.IsNullOrWhiteSpace(txtUserName.Text))
            {
                MessageBox.Show(this, "Podaj nazwę użytkownika.", "Użytkownik", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                using (var db = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD)))
                {
                    // The user is read again in this context to be tracked. If the row no longer
                    // exists, a new user with a new Id is added instead.
                    AppUser user = AppUser == null ? null : db.AppUsers.FirstOrDefault(u => u.Id == AppUser.Id);
                    if (user == null)
                    {
                        // The Id is generated here, not by the database, so it is known before
                        // saving.
                        user = new AppUser { Id = Guid.NewGuid() };
                        db.AppUsers.Add(user);
                    }
                    user.UserName = txtUserName.Text.Trim();
                    user.Pwd = txtPwd.Text;
                    user.IsAdmin = chkIsAdmin.Checked;
                    user.IsAddressEditable = chkIsAddressEditable.Checked;
                    db.SaveChanges();
                    // The caller reads the saved entity afterwards, including the Id of a new
                    // user.
                    AppUser = user;
                }
                // The window closes with OK only after SaveChanges succeeds. On an error it stays
                // open with the entered data.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                if (evLog != null) evLog.WriteEntry("fUser: " + ex.Message, EventLogEntryType.Error);
                MessageBox.Show(this, ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
