/*
 * Manages local Web API services from the settings form. Choosing an application type shows or
 * hides the inputs it needs. The install button checks the input and the existing WebAPIs rows.
 * The grid menu items pick a row. All of these set shared fields (action, webID, AppAPI and the
 * credential fields), show the waiting indicator and start the bwAPI background worker without an
 * argument, so those fields are how the worker learns what to do. Progress reports from the worker
 * come back through bwAPI_ProgressChanged, which builds its labels on first use and shows the
 * section, percent and downloaded megabytes.
 */
using valroDex;
using valroDex.Formatka;
using bralaVik.Helpers;
using emoToolKit.Helpers;
using subiekt2sklep.Helpers;
using subiekt2sklep.model;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Windows.Forms;
namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        private void butAddDBAPI_Click(object sender, EventArgs e)
        {
            // Opens the database picker on the connection string returned for 10 and copies the
            // chosen name only when the dialog left a non-empty dbName, so an empty result keeps
            // whatever was typed before.
            string ConnStrAttrTmp = Form1.GetConnStr(10);
            baza_lista baza_lista = new baza_lista(ConnStrAttrTmp, null);
            baza_lista.ShowDialog();
            if (baza_lista.dbName != string.Empty)
            {
                txtDbNameAPI.Text = baza_lista.dbName;
            }
        }
        private void cbAppAPI_SelectedValueChanged(object sender, EventArgs e)
        {
            // Returns early while the combo has no selected value, which can happen while its data
            // source is being bound, because the int cast below would fail on null.
            if (cbAppAPI.SelectedValue == null)
                return;

            var app = WebAPIInstaller.GetAppName((int)cbAppAPI.SelectedValue);

            chkUseSSLAPI.Visible = app.ShowSSL;

            // A forced-SSL application checks and locks the box. Other applications only unlock it
            // and keep whatever the user had checked.
            if (app.ForceSSL)
            {
                chkUseSSLAPI.Checked = true;
                chkUseSSLAPI.Enabled = false;
            }
            else
            {
                chkUseSSLAPI.Enabled = true;
            }

            // Each input group's visibility follows its flag on the selected application, so
            // hidden fields keep their old text. The install handler therefore checks the same
            // flags (CheckDB, CheckPort, ShowServiceCredentials) rather than plain emptiness.
            nUDPortAPI.Visible = app.ShowPort;
            lbPortAPI.Visible = app.ShowPort;

            txtDbNameAPI.Visible = app.ShowDB;
            lbDBNameAPI.Visible = app.ShowDB;
            butAddDBAPI.Visible = app.ShowDB;
            txtRabbitUser.Visible = app.ShowRabbitCredentials;
            txtRabbitPass.Visible = app.ShowRabbitCredentials;

            lbRabbitUser.Visible = app.ShowRabbitCredentials;
            lbRabbitPass.Visible = app.ShowRabbitCredentials;

            txtServiceUser.Visible = app.ShowServiceCredentials;
            chkCurrentUser.Visible = app.ShowServiceCredentials;

            txtServicePass.Visible = app.ShowServiceCredentials;
            lbServiceUser.Visible = app.ShowServiceCredentials;
            lbServicePass.Visible = app.ShowServiceCredentials;
        }
        private void butAddWebAPI_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Instalacja usługi Web API. Czy kontynuować?", "Instalacja usługi", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Administrator rights are checked before any other validation, and without them
                // the user only gets a warning.
                var principal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());

                bool isAdmin = principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
                // Falls back to application 1 when nothing is selected. AppAPI is stored on the
                // form, so the worker sees the same value used for validation here.
                AppAPI = cbAppAPI.SelectedValue != null ? (int)cbAppAPI.SelectedValue : 1;

                var app = WebAPIInstaller.GetAppName(AppAPI);

                if (isAdmin)
                {
                    bool isOldDBapi = false;
                    // An empty database name blocks the install only for applications that require
                    // one (CheckDB).
                    if (string.IsNullOrEmpty(txtDbNameAPI.Text) && app.CheckDB)
                    {
                        MessageBox.Show("Pozostaw uzupełnioną bazę dla usługi.", "Nieprawidłowe dane", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The port's local use is looked up before the zero check. The result is only
                    // acted on after a positive port passes, and only when the application has
                    // CheckPort set.
                    bool isPortUsedFrom0 = PortChecker.IsPortInUse((int)nUDPortAPI.Value);
                    if (nUDPortAPI.Value <= 0)
                    {
                        MessageBox.Show("Podaj port dla usługi", "Nieprawidłowe dane", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (isPortUsedFrom0 && app.CheckPort)
                    {
                        MessageBox.Show("Ustaw inny port dla usługi", "Ten port jest już używany lokalnie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Duplicate check against existing WebAPIs rows. With OneDB an application may
                    // have one row per database, compared case-insensitively through ToLower (for
                    // example "Shop" and "SHOP" clash). Otherwise any existing row for the same
                    // application blocks a second install.
                    using (ralrotro emo2S = new ralrotro(this.ConnStrEmo))
                    {
                        if (app.OneDB)
                        {
                            if (emo2S.WebAPIs.Where(w => w.web_App == AppAPI && w.web_DBName.ToLower() == txtDbNameAPI.Text.ToLower()).FirstOrDefault() != null)
                            {
                                isOldDBapi = true;
                            }
                        }
                        else
                        {
                            if (emo2S.WebAPIs.Where(w => w.web_App == AppAPI).FirstOrDefault() != null) isOldDBapi = true;
                        }
                    }

                    if (isOldDBapi)
                    {
                        MessageBox.Show("Istnieje już ustawienie dla tej bazy danych. Edytuj istniejący wpis.", "Nieprawidłowe dane", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Application 5 needs both RabbitMQ login and password. Values are trimmed
                    // before being stored in RabbitUser and RabbitPass, but the emptiness test
                    // uses IsNullOrWhiteSpace, so "  " is rejected.
                    if (AppAPI == 5)
                    {
                        if (string.IsNullOrWhiteSpace(this.txtRabbitUser.Text))
                        {
                            MessageBox.Show("Podaj login do RabbitMQ Web API.", "Brak wymaganych danych",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (string.IsNullOrWhiteSpace(this.txtRabbitPass.Text))
                        {
                            MessageBox.Show("Podaj hasło do RabbitMQ Web API.", "Brak wymaganych danych",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        RabbitUser = this.txtRabbitUser.Text.Trim();
                        RabbitPass = this.txtRabbitPass.Text.Trim();
                    }

                    // Service credentials are required whenever the application shows them, and
                    // are trimmed into ServiceUser and ServicePass for the worker.
                    if (app.ShowServiceCredentials)
                    {
                        if (string.IsNullOrWhiteSpace(this.txtServiceUser.Text))
                        {
                            MessageBox.Show("Podaj login do Service Web API.", "Brak wymaganych danych",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (string.IsNullOrWhiteSpace(this.txtServicePass.Text))
                        {
                            MessageBox.Show("Podaj hasło do Service Web API.", "Brak wymaganych danych",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        ServiceUser = this.txtServiceUser.Text.Trim();
                        ServicePass = this.txtServicePass.Text.Trim();
                    }

                    // Application 4 asks for confirmation about folder write permissions, and
                    // anything but Yes cancels the install.
                    if (AppAPI == 4)
                    {
                        if (MessageBox.Show("Ta usługa wymaga dostępu do folderu \"C:\\SklepERP3000\\ZdjeciaS2S\" Proszę nadać uprawnienia do zapisu i modyfikacji plików z hasłem használtkodawcy. Kontynuować?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        {
                            return;
                        }
                    }


                    // When lAPIs is loaded, installing application 5 is refused if any listed
                    // entry lacks a RabbitMQ user or password. A null lAPIs skips this check.
                    if (AppAPI == 5)
                    {
                        if (lAPIs != null)
                        {
                            bool anyWithoutRabbit = lAPIs.Any(a => string.IsNullOrWhiteSpace(a.web_RabbitUser)
                                            || string.IsNullOrWhiteSpace(a.web_RabbitPass));

                            if (anyWithoutRabbit)
                            {
                                MessageBox.Show("Proszę przeinstalować istniejącą usługę RabbitMQ. Nie można zapisywać kolejki LOCAL do usług bez danych Rabbit MQ.", "Uzupełnij poprzednią usługę RabbitMQ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }

                    // The action must be set before RunWorkerAsync, because the worker is started
                    // without an argument. BackgroundWorker throws InvalidOperationException if it
                    // is still busy from an earlier request.
                    action = ServiceAction.Install;

                    // Attaching the waiting bar to panelMain before StartWaiting makes it cover
                    // the main panel while the worker runs.
                    rWBMain.AssociatedControl = this.panelMain;
                    rWBMain.StartWaiting();
                    bwAPI.RunWorkerAsync();
                }
                else
                {
                    MessageBox.Show("Zainstaluj usługę z uprawnieniami administratora.", "Brak uprawnień", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The pattern match binds the selected data row only when the current row really is a
            // data row. If there is no such row and the user is not an administrator, the admin
            // warning is shown, because the second branch is tested first.
            if (rGVWebAPI.CurrentRow is Telerik.WinControls.UI.GridViewDataRowInfo a && IsAdmin())
            {
                // The grid's ID cell holds the WebAPIs key. Convert.ToInt32 turns the boxed cell
                // value into webID for the worker.
                webID = Convert.ToInt32(a.Cells["ID"].Value);
                action = ServiceAction.Stop;

                rWBMain.AssociatedControl = this.panelMain;
                rWBMain.StartWaiting();
                bwAPI.RunWorkerAsync();
            }
            else if (!IsAdmin())
            {
                MessageBox.Show("Zainstaluj usługę z uprawnieniami administratora.", "Brak uprawnień", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Zaznacz wpis w siatce.", "Brak wpisu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as Stop, with ServiceAction.Start: a data row plus admin rights are needed
            // before the worker starts.
            if (rGVWebAPI.CurrentRow is Telerik.WinControls.UI.GridViewDataRowInfo a && IsAdmin())
            {
                webID = Convert.ToInt32(a.Cells["ID"].Value);
                action = ServiceAction.Start;

                rWBMain.AssociatedControl = this.panelMain;
                rWBMain.StartWaiting();
                bwAPI.RunWorkerAsync();
            }
            else if (!IsAdmin())
            {
                MessageBox.Show("Zainstaluj usługę z uprawnieniami administratora.", "Brak uprawnień", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Zaznacz wpis w siatce.", "Brak wpisu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as Stop, with ServiceAction.Restart and its own admin message.
            if (rGVWebAPI.CurrentRow is Telerik.WinControls.UI.GridViewDataRowInfo a && IsAdmin())
            {
                webID = Convert.ToInt32(a.Cells["ID"].Value);
                action = ServiceAction.Restart;

                rWBMain.AssociatedControl = this.panelMain;
                rWBMain.StartWaiting();
                bwAPI.RunWorkerAsync();
            }
            else if (!IsAdmin())
            {
                MessageBox.Show("Restartuj usługę z uprawnieniami administratora.", "Brak uprawnień", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Zaznacz wpis w siatce.", "Brak wpisu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void sprawdzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checking a service needs only a selected data row. Unlike the other menu actions it
            // does not require administrator rights.
            if (rGVWebAPI.CurrentRow is Telerik.WinControls.UI.GridViewDataRowInfo a)
            {
                webID = Convert.ToInt32(a.Cells["ID"].Value);
                action = ServiceAction.Check;

                rWBMain.AssociatedControl = this.panelMain;
                rWBMain.StartWaiting();
                bwAPI.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Zaznacz wpis w siatce.", "Brak wpisu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private bool IsAdmin()
        {
            // Reads the Windows token of the current process on each call, so the answer reflects
            // whether the program was started elevated.
            var principal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());
            return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }
        private void UpdateAdminStatusUiAPI()
        {
            try
            {
                bool isAdmin = IsAdmin();
                // The status label is created once and reused. It is placed just below
                // txtDbNameAPI only if that textbox already has a parent, otherwise it stays
                // detached and is not shown.
                if (lblAdminAPI == null)
                {
                    lblAdminAPI = new Label();
                    lblAdminAPI.AutoSize = true;
                    lblAdminAPI.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
                    if (txtDbNameAPI != null && txtDbNameAPI.Parent != null)
                    {
                        lblAdminAPI.Parent = txtDbNameAPI.Parent;
                        lblAdminAPI.Location = new Point(txtDbNameAPI.Left, txtDbNameAPI.Bottom + 6);
                    }
                }

                if (isAdmin)
                {
                    lblAdminAPI.Text = "Uprawnienia: Administrator";
                    lblAdminAPI.ForeColor = Color.Green;
                }
                else
                {
                    lblAdminAPI.Text = "Uprawnienia: Użytkownik (brak praw administratora)";
                    lblAdminAPI.ForeColor = Color.Red;
                }
                // BringToFront keeps the label above designer controls that may overlap its spot.
                lblAdminAPI.BringToFront();
            }
            catch (Exception ex)
            {
                // Failures are only logged. The null-conditional call means nothing is recorded
                // when evLog is not set.
                evLog?.WriteEntry("UpdateAdminStatusUiAPI error: " + ex.Message,
                    bralaVik.Helpers.New.EventType.Error);
            }
        }
        private void usunToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as Stop, with ServiceAction.Remove, so removal also needs a selected data
            // row and administrator rights.
            if (rGVWebAPI.CurrentRow is Telerik.WinControls.UI.GridViewDataRowInfo a && IsAdmin())
            {
                webID = Convert.ToInt32(a.Cells["ID"].Value);
                action = ServiceAction.Remove;

                rWBMain.AssociatedControl = this.panelMain;
                rWBMain.StartWaiting();
                bwAPI.RunWorkerAsync();
            }
            else if (!IsAdmin())
            {
                MessageBox.Show("Użuń usługę z uprawnieniami administratora.", "Brak uprawnień", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Zaznacz wpis w siatce.", "Brak wpisu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void EnsureProgressUi()
        {
            // Only lblApiSection is tested because both labels are created together in this
            // method, so repeated calls from each progress report add the labels just once.
            if (lblApiSection != null) return;

            // Labels go into the waiting bar's container so they sit next to it. The form is the
            // fallback when the bar has no parent.
            var parent = rWBMain.Parent ?? this;

            lblApiSection = new Telerik.WinControls.UI.RadLabel
            {
                Name = "lblApiSection",
                AutoSize = true,
                Text = ""
            };

            lblApiBytes = new Telerik.WinControls.UI.RadLabel
            {
                Name = "lblApiBytes",
                AutoSize = true,
                Text = ""
            };

            parent.Controls.Add(lblApiSection);
            parent.Controls.Add(lblApiBytes);

            // The section label is placed 6 px under the waiting bar. The bytes label goes under
            // it, using the section label's height plus a 4 px gap.
            int x = rWBMain.Left;
            int y = rWBMain.Bottom + 6;

            lblApiSection.Location = new Point(x, y);
            lblApiBytes.Location = new Point(x, y + lblApiSection.Height + 4);

            lblApiSection.BringToFront();
            lblApiBytes.BringToFront();
        }

        private void bwAPI_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Creates the labels on first use, since progress reports may arrive before anything
            // else has built them.
            EnsureProgressUi();
            // Reports whose UserState is not an ApiProgress are ignored, so a plain percentage
            // report changes nothing.
            var p = e.UserState as ApiProgress;
            if (p == null) return;

            // Percent is optional. With 40 the label reads "Section — 40%", without it just the
            // section name.
            lblApiSection.Text = p.Percent.HasValue
                ? $"{p.Section} — {p.Percent.Value}%"
                : $"{p.Section}";

            if (p.Received.HasValue)
            {
                // Byte counts are turned into whole megabytes by integer division, rounding down.
                // For example, 5,500,000 received bytes give 5,500,000 / 1024 = 5371, then / 1024
                // = 5 MB.
                long mbR = p.Received.Value / 1024 / 1024;

                // The total is shown only when it is known and positive. Otherwise the text falls
                // back to the received amount alone.
                if (p.Total.HasValue && p.Total.Value > 0)
                {
                    long mbT = p.Total.Value / 1024 / 1024;
                    lblApiBytes.Text = $"Pobrano: {mbR} / {mbT} MB";
                    rWBMain.Text = $"Pobieram plik aktualizacji. Pobrano: {mbR} / {mbT} MB";
                }
                else
                {
                    lblApiBytes.Text = $"Pobrano: {mbR} MB";
                    rWBMain.Text = $"Pobieram plik aktualizacji. Pobrano: {mbR} MB";
                }
            }
            else
            {
                // A report without a byte count clears both texts, so download figures from an
                // earlier section do not linger.
                lblApiBytes.Text = "";
                rWBMain.Text = "";
            }
        }
    }
}
