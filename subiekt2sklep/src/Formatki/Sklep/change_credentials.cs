/*
 * A modal dialog that collects a new login and password, checks them, and hands them back through
 * read-only properties. The caller should read those properties only after ShowDialog returns OK,
 * because only butOK_Click sets them. The constructor picks a layout from the mode. RabbitMQ shows
 * the Management API admin fields and, if BSWService exists, a restart checkbox. Any other mode
 * hides those fields and shrinks the window. txtUser_TextChanged shows the delete-old-user
 * checkbox only when the RabbitMQ login differs from the starting one.
 */
using System;
using System.Windows.Forms;

namespace subiekt2sklep.Formatki.Sklep
{
    /// <summary>
    /// Modal do zmiany poświadczeń usługi BSWService (produkt 4) LUB
    /// użytkownika RabbitMQ (produkt 5). Dla produktu 5 wymaga podania
    /// poświadczeń Management API (domyślnie zalogowany user).
    /// </summary>
    public class change_credentials : Form
    {
        /// <summary>
        /// Only RabbitMQ is tested explicitly, so any other value gets the BSWService layout and
        /// behaviour.
        /// </summary>
        public enum Mode { BSWService = 4, RabbitMQ = 5 }

        private readonly Mode _mode;
        /// <summary>
        /// Never null. It is the baseline for deciding whether the login changed.
        /// </summary>
        private readonly string _initialUser;
        private readonly bool _bswExists;

        public string NewUser { get; private set; }
        public string NewPass { get; private set; }
        public string MgmtAuthUser { get; private set; }
        public string MgmtAuthPass { get; private set; }
        /// <summary>
        /// DeleteOldUser and RestartBSW are true only if their checkbox was visible and checked
        /// when OK was pressed.
        /// </summary>
        public bool DeleteOldUser { get; private set; }
        public bool RestartBSW { get; private set; }

        public change_credentials(Mode mode, string currentUser, string currentPass, bool bswExists)
        {
            InitializeComponent();
            _mode = mode;
            _initialUser = currentUser ?? string.Empty;
            _bswExists = bswExists;

            txtUser.Text = _initialUser;

            if (_mode == Mode.RabbitMQ)
            {
                this.Text = "Zmiana poświadczeń użytkownika RabbitMQ";
                lbMgmtUser.Visible = true;
                txtMgmtUser.Visible = true;
                lbMgmtPass.Visible = true;
                txtMgmtPass.Visible = true;
                // The admin login defaults to the current user, or "guest" when there is none. The
                // admin password is prefilled with the current password.
                txtMgmtUser.Text = string.IsNullOrWhiteSpace(_initialUser) ? "guest" : _initialUser;
                txtMgmtPass.Text = currentPass ?? string.Empty;
                chkRestartBSW.Visible = _bswExists;
                // Hidden until the login is edited away from its starting value.
                chkDeleteOldUser.Visible = false;
            }
            else
            {
                this.Text = "Zmiana poświadczeń usługi BSWService";
                lbMgmtUser.Visible = false; txtMgmtUser.Visible = false;
                lbMgmtPass.Visible = false; txtMgmtPass.Visible = false;
                chkDeleteOldUser.Visible = false;
                chkRestartBSW.Visible = false;

                // Produkt 4 nie ma sekcji Management ani checkboxów, więc
                // przesuń przyciski w górę i zmniejsz okno do zawartości.
                int contentBottom = chkRestartBSW.Bottom;
                // With the designer sizes, contentBottom is 173+17=190 and lbPassConfirm ends at
                // 67+13=80, so gap is 110. The buttons move up 120, from 204 to 84, and the client
                // height becomes 84+25+12=121.
                int gap = contentBottom - lbPassConfirm.Bottom;
                if (gap > 0)
                {
                    butOK.Top -= (gap + 10);
                    butCancel.Top -= (gap + 10);
                    this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, butOK.Bottom + 12);
                }
            }
        }

        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            if (_mode != Mode.RabbitMQ) return;
            // The check trims and ignores case, so a starting login of "shop" and typed "Shop "
            // count as unchanged.
            bool changed = !string.Equals(txtUser.Text.Trim(), _initialUser, StringComparison.OrdinalIgnoreCase);
            // Without a previous login there is nothing to delete, so the box stays hidden.
            chkDeleteOldUser.Visible = changed && !string.IsNullOrWhiteSpace(_initialUser);
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // Only the login is trimmed. Spaces in the passwords are kept and count.
            string user = txtUser.Text.Trim();
            string pass = txtPass.Text;
            string passConfirm = txtPassConfirm.Text;

            if (string.IsNullOrWhiteSpace(user))
            {
                MessageBox.Show("Nazwa użytkownika nie może być pusta.", "Walidacja",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUser.Focus();
                return;
            }
            // IsNullOrEmpty lets a whitespace-only password through, unlike the login check.
            if (string.IsNullOrEmpty(pass))
            {
                MessageBox.Show("Hasło nie może być puste.", "Walidacja",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPass.Focus();
                return;
            }
            // The comparison is exact and ordinal, so case or trailing spaces make the two entries
            // differ.
            if (!string.Equals(pass, passConfirm, StringComparison.Ordinal))
            {
                MessageBox.Show("Hasło i powtórzenie hasła nie są identyczne.", "Walidacja",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassConfirm.Focus();
                txtPassConfirm.SelectAll();
                return;
            }

            if (_mode == Mode.RabbitMQ)
            {
                if (string.IsNullOrWhiteSpace(txtMgmtUser.Text))
                {
                    MessageBox.Show("Podaj użytkownika z uprawnieniem administratora Management API.",
                        "Walidacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMgmtUser.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(txtMgmtPass.Text))
                {
                    MessageBox.Show("Podaj hasło administratora Management API.",
                        "Walidacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMgmtPass.Focus();
                    return;
                }
            }

            NewUser = user;
            NewPass = pass;
            // In BSWService mode both Management values are null.
            MgmtAuthUser = (_mode == Mode.RabbitMQ) ? txtMgmtUser.Text.Trim() : null;
            MgmtAuthPass = (_mode == Mode.RabbitMQ) ? txtMgmtPass.Text : null;
            // Checking Visible stops the restart box, which starts checked in the designer, from
            // counting when it was never shown.
            DeleteOldUser = chkDeleteOldUser.Visible && chkDeleteOldUser.Checked;
            RestartBSW = chkRestartBSW.Visible && chkRestartBSW.Checked;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Designer code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label lbUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lbPass;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Label lbPassConfirm;
        private System.Windows.Forms.TextBox txtPassConfirm;
        private System.Windows.Forms.Label lbMgmtUser;
        private System.Windows.Forms.TextBox txtMgmtUser;
        private System.Windows.Forms.Label lbMgmtPass;
        private System.Windows.Forms.TextBox txtMgmtPass;
        private System.Windows.Forms.CheckBox chkDeleteOldUser;
        private System.Windows.Forms.CheckBox chkRestartBSW;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;

        /// <summary>
        /// Builds every control at fixed positions, and the constructor's resize arithmetic depends
        /// on them. The Cancel button and the form's CancelButton close the dialog with Cancel,
        /// skipping all validation and leaving the result properties unset.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lbPass = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.lbPassConfirm = new System.Windows.Forms.Label();
            this.txtPassConfirm = new System.Windows.Forms.TextBox();
            this.lbMgmtUser = new System.Windows.Forms.Label();
            this.txtMgmtUser = new System.Windows.Forms.TextBox();
            this.lbMgmtPass = new System.Windows.Forms.Label();
            this.txtMgmtPass = new System.Windows.Forms.TextBox();
            this.chkDeleteOldUser = new System.Windows.Forms.CheckBox();
            this.chkRestartBSW = new System.Windows.Forms.CheckBox();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lbUser.AutoSize = true;
            this.lbUser.Location = new System.Drawing.Point(12, 15);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new System.Drawing.Size(38, 13);
            this.lbUser.TabIndex = 0;
            this.lbUser.Text = "Login:";

            this.txtUser.Location = new System.Drawing.Point(170, 12);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(240, 20);
            this.txtUser.TabIndex = 1;
            this.txtUser.TextChanged += new EventHandler(this.txtUser_TextChanged);

            this.lbPass.AutoSize = true;
            this.lbPass.Location = new System.Drawing.Point(12, 41);
            this.lbPass.Name = "lbPass";
            this.lbPass.Size = new System.Drawing.Size(43, 13);
            this.lbPass.TabIndex = 2;
            this.lbPass.Text = "Hasło:";

            this.txtPass.Location = new System.Drawing.Point(170, 38);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(240, 20);
            this.txtPass.TabIndex = 3;
            this.txtPass.UseSystemPasswordChar = true;

            this.lbPassConfirm.AutoSize = true;
            this.lbPassConfirm.Location = new System.Drawing.Point(12, 67);
            this.lbPassConfirm.Name = "lbPassConfirm";
            this.lbPassConfirm.Size = new System.Drawing.Size(95, 13);
            this.lbPassConfirm.TabIndex = 4;
            this.lbPassConfirm.Text = "Powtórz hasło:";

            this.txtPassConfirm.Location = new System.Drawing.Point(170, 64);
            this.txtPassConfirm.Name = "txtPassConfirm";
            this.txtPassConfirm.Size = new System.Drawing.Size(240, 20);
            this.txtPassConfirm.TabIndex = 5;
            this.txtPassConfirm.UseSystemPasswordChar = true;

            this.lbMgmtUser.AutoSize = true;
            this.lbMgmtUser.Location = new System.Drawing.Point(12, 96);
            this.lbMgmtUser.Name = "lbMgmtUser";
            this.lbMgmtUser.Size = new System.Drawing.Size(80, 13);
            this.lbMgmtUser.TabIndex = 6;
            this.lbMgmtUser.Text = "Admin (API):";

            this.txtMgmtUser.Location = new System.Drawing.Point(170, 93);
            this.txtMgmtUser.Name = "txtMgmtUser";
            this.txtMgmtUser.Size = new System.Drawing.Size(240, 20);
            this.txtMgmtUser.TabIndex = 7;

            this.lbMgmtPass.AutoSize = true;
            this.lbMgmtPass.Location = new System.Drawing.Point(12, 122);
            this.lbMgmtPass.Name = "lbMgmtPass";
            this.lbMgmtPass.Size = new System.Drawing.Size(85, 13);
            this.lbMgmtPass.TabIndex = 8;
            this.lbMgmtPass.Text = "Hasło (API):";

            this.txtMgmtPass.Location = new System.Drawing.Point(170, 119);
            this.txtMgmtPass.Name = "txtMgmtPass";
            this.txtMgmtPass.Size = new System.Drawing.Size(240, 20);
            this.txtMgmtPass.TabIndex = 9;
            this.txtMgmtPass.UseSystemPasswordChar = true;

            this.chkDeleteOldUser.AutoSize = true;
            this.chkDeleteOldUser.Location = new System.Drawing.Point(15, 150);
            this.chkDeleteOldUser.Name = "chkDeleteOldUser";
            this.chkDeleteOldUser.Size = new System.Drawing.Size(199, 17);
            this.chkDeleteOldUser.TabIndex = 10;
            this.chkDeleteOldUser.Text = "Usuń stary (poprzedni) login po zmianie";
            this.chkDeleteOldUser.UseVisualStyleBackColor = true;

            this.chkRestartBSW.AutoSize = true;
            this.chkRestartBSW.Location = new System.Drawing.Point(15, 173);
            this.chkRestartBSW.Name = "chkRestartBSW";
            this.chkRestartBSW.Size = new System.Drawing.Size(208, 17);
            this.chkRestartBSW.TabIndex = 11;
            this.chkRestartBSW.Text = "Zrestartuj usługę BSWService po zapisie";
            this.chkRestartBSW.UseVisualStyleBackColor = true;
            this.chkRestartBSW.Checked = true;
            this.chkRestartBSW.CheckState = System.Windows.Forms.CheckState.Checked;

            this.butOK.Location = new System.Drawing.Point(254, 204);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 25);
            this.butOK.TabIndex = 12;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new EventHandler(this.butOK_Click);

            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(335, 204);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 25);
            this.butCancel.TabIndex = 13;
            this.butCancel.Text = "Anuluj";
            this.butCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(425, 241);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.chkRestartBSW);
            this.Controls.Add(this.chkDeleteOldUser);
            this.Controls.Add(this.txtMgmtPass);
            this.Controls.Add(this.lbMgmtPass);
            this.Controls.Add(this.txtMgmtUser);
            this.Controls.Add(this.lbMgmtUser);
            this.Controls.Add(this.txtPassConfirm);
            this.Controls.Add(this.lbPassConfirm);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.lbPass);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lbUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "change_credentials";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zmiana poświadczeń";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
