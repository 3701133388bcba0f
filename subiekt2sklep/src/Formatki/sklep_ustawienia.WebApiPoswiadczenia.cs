/*
 * Handlers on the settings form's grid of web API services let the user change a service's
 * credentials, save limits edited in a row, and build service-control commands for a selected row.
 * The credential change reads the record, decrypts the stored login, and opens a dialog whose mode
 * follows the service type. After that, type 4 changes the Windows service account and type 5 sets
 * up a RabbitMQ user. In both cases the external change happens first and the encrypted
 * credentials are saved to the database only after it succeeds. Every handler opens its own
 * short-lived database context on ConnStrEmo.
 */
using subiekt2sklep.Formatki.Sklep;
using subiekt2sklep.model;
using System;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using valroDex;
using bralaVik;
using bralaVik.Helpers;
using lormeVan;
using emoToolKit.Helpers;
using subiekt2sklep.Helpers;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        private void zmianaPoswiadczenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cast yields null when nothing is selected or the current row is not a data row,
            // such as a header or new-row line.
            var row = rGVWebAPI.CurrentRow as GridViewDataRowInfo;
            if (row == null)
            {
                MessageBox.Show(
                    "Wybierz usługę z listy (kliknij na wiersz). Wtedy menu prawego przycisku odniesie się właściwie do tej usługi.",
                    "Brak wybranego wiersza", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The administrator check runs before any database access, so a user without rights
            // never reaches the record or the dialog.
            if (!IsAdmin())
            {
                MessageBox.Show(
                    "Zmiana konta usługi i hasła RabbitMQ wymaga uprawnień administratora! Uruchom program jako administrator.",
                    "Brak uprawnień", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int selWebId;
            var idCell = row.Cells["web_Id"].Value;
            // Parsing the cell's text accepts both a boxed int and a numeric string. A null cell
            // or non-numeric text ends the handler.
            if (idCell == null || !int.TryParse(idCell.ToString(), out selWebId))
            {
                MessageBox.Show("Nie udało się odczytać identyfikatora usługi z zaznaczonego wiersza.",
                    "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Najpierw odczytaj typ usługi + bieżący user/pass.
            int webApp = 0;
            string currentUser = null;
            string currentPass = null;
            string serverIp = null;
            try
            {
                // The outer catch covers connection and query errors and aborts. The inner catch
                // below covers only decryption, so a failure there still opens the dialog.
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    var api = db.WebAPIs.FirstOrDefault(w => w.web_Id == selWebId);
                    if (api == null)
                    {
                        MessageBox.Show("Nie znaleziono żądanej usługi.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    webApp = api.web_App;

                    serverIp = api.web_ServerIP;

                    try
                    {
                        // Empty or null stored values are not decrypted and stay null, which the
                        // dialog receives as blank fields.
                        if (!string.IsNullOrEmpty(api.web_User))
                            currentUser = CryptoHelper.Decrypt(api.web_User);
                        if (!string.IsNullOrEmpty(api.web_Pass))
                            currentPass = CryptoHelper.Decrypt(api.web_Pass);
                    }
                    catch
                    {
                        // Nie udało się odszyfrować — okno pokaże puste pola poświadczeń.
                        currentUser = null;
                        currentPass = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nie udało się pobrać danych usługi:\n" + ex.Message, "Błąd",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only types 4 and 5 go on. Any other value, including 0 when the record had none,
            // ends with an informational message.
            if (webApp != 4 && webApp != 5)
            {
                MessageBox.Show(
                    "Manager nie używa konta usługi w systemie RabbitMQ — wszystkie usługi RabbitMQ używają jednego wspólnego konta.\n\nZmiana poświadczeń dostępna dla usług typu Import (REST API), Export (SOAP API) oraz Filter / Notice (SOAP API).",
                    "Brak akcji dla tego typu usługi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Because webApp is already limited to 4 or 5, this gives the same number and is cast
            // to the dialog's mode enum.
            int webType = webApp == 5 ? 5 : 4;

            // What is passed to the dialog is whether the emoMonitors service is installed, not
            // whether it is currently running.
            bool isRunning = WindowsServiceInstaller.ServiceExists("emoMonitors");

            using (var dlg = new change_credentials((change_credentials.Mode)webType,
                currentUser, currentPass, isRunning)
            )
            {
                // Cancelling the dialog returns before anything is changed, so the grid is not
                // refreshed either.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                // Type 4 credentials are the Windows account for emoMonitors, and the same user
                // and password are then stored in the record.
                if (webApp == 4)
                {
                    // Zmiana konta usługi Windows.
                    var r = WebAPIInstaller.ChangeServiceAccount("emoMonitors", dlg.NewUser, dlg.NewPass);
                    if (!r.Success)
                    {
                        MessageBox.Show("Zmiana konta usługi:\n" + r.ErrorMessage, "Błąd",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The record is read again in a new context rather than reusing the first one,
                    // which was disposed before the dialog opened.
                    try
                    {
                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        {
                            var api = db.WebAPIs.FirstOrDefault(w => w.web_Id == selWebId);
                            if (api != null)
                            {
                                api.web_User = CryptoHelper.Encrypt(dlg.NewUser);
                                api.web_Pass = CryptoHelper.Encrypt(dlg.NewPass);
                                db.SingleUpdate(api);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // At this point the external change has already been applied, so a
                        // database failure leaves the record out of step with it. The early return
                        // also skips the grid refresh.
                        MessageBox.Show("Konto usługi zostało zmienione, ale nie zaktualizowano danych w bazie:\n" + ex.Message + Environment.NewLine + "Zweryfikuj Identyfikator/Hasło RabbitMQ ręcznie w menu DB.", "Ostrzeżenie",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    MessageBox.Show("Konto usługi zostało zmienione. Uruchom ponownie usługę, aby nowe poświadczenie było widoczne w systemie.",
                        "Sukces", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The vhost is "/" plus the stored server address, or plus the machine name
                    // when that is blank. For example, on a machine named SRV01 with no stored
                    // address the result is "/SRV01".
                    string vhostName = "/" + (string.IsNullOrWhiteSpace(serverIp) ? Environment.MachineName : serverIp);
                    // The user to delete is taken from the stored decrypted login. If decryption
                    // failed or nothing was stored, it is null and no user is deleted. It
                    // is null when the dialog did not ask for deletion.
                    string oldUserToDelete = dlg.DeleteOldUser
                        ? currentUser
                        : null;
                    // The dialog's management login authenticates the call, while NewUser and
                    // NewPass are the credentials being set. A null oldUserToDelete means no user
                    // is removed.
                    var r = WebAPIInstaller.EnsureRabbitUser(vhostName, dlg.MgmtAuthUser, dlg.MgmtAuthPass, dlg.NewUser, dlg.NewPass, oldUserToDelete);
                    if (!r.Success)
                    {
                        MessageBox.Show("Zmiana hasła RabbitMQ:\n" + r.ErrorMessage, "Błąd",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    try
                    {
                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        {
                            var api = db.WebAPIs.FirstOrDefault(w => w.web_Id == selWebId);
                            if (api != null)
                            {
                                api.web_User = CryptoHelper.Encrypt(dlg.NewUser);
                                api.web_Pass = CryptoHelper.Encrypt(dlg.NewPass);
                                db.SingleUpdate(api);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Poświadczenie RabbitMQ zostało zmienione, ale nie zaktualizowano danych w bazie:\n" + ex.Message + Environment.NewLine + "Zweryfikuj Identyfikator/Hasło RabbitMQ ręcznie w menu DB.", "Ostrzeżenie",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // On success ErrorMessage can still carry extra text, and that text is
                    // appended to the success message below.
                    string acl = r.ErrorMessage;
                    string msg = "Hasło RabbitMQ zostało zmienione.";
                    // The restart runs only when the dialog asked for it and the service exists.
                    // It is a stop followed by a start, each with a 30-second timeout.
                    if (dlg.RestartBSW && WindowsServiceInstaller.ServiceExists("emoMonitors"))
                    {
                        try
                        {
                            WindowsServiceInstaller.Stop("emoMonitors", System.TimeSpan.FromSeconds(30));
                            WindowsServiceInstaller.Start("emoMonitors", System.TimeSpan.FromSeconds(30));
                            msg += ". Usługa sieciowa została zrestartowana.";
                        }
                        catch (Exception exx)
                        {
                            // A failed restart only changes the message, because the new
                            // credentials are already applied and saved.
                            msg += $". Nie udało się zrestartować usługi sieciowej: {exx.Message}";
                        }
                    }
                    if (!string.IsNullOrEmpty(acl))
                        msg += Environment.NewLine + acl;
                    MessageBox.Show(msg, "Sukces", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Refresh errors are swallowed so that a successful change is never reported as
                // failed.
                try
                {
                    rGVWebAPI.DataSource = lAPIs;
                    RefreshServiceStatusCache();
                }
                catch{}
            }
        }

        /// <summary>
        /// Rows are saved as soon as they change, and only the first new item of the change is
        /// processed.
        /// </summary>
        private void rGVWebAPI_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo row = e.NewItems[0] as GridViewDataRowInfo;
                    if (row != null)
                    {
                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        {
                            // The direct cast throws if the cell is null or not a boxed int. The
                            // outer catch then logs the error and the row is not saved.
                            int id = (int)row.Cells["web_Id"].Value;
                            subiekt2sklep.model.WebAPI api = db.WebAPIs.Where(w => w.web_Id == id).FirstOrDefault();
                            if (api != null)
                            {
                                api.web_URL = row.Cells["web_URL"].Value == null ? null : row.Cells["web_URL"].Value.ToString();
                                api.web_DBName = row.Cells["DBName"].Value == null ? null : row.Cells["DBName"].Value.ToString();

                                int? memSoftMb = null, memHardMb = null;
                                string softStr = row.Cells["web_MemSoftMb"].Value == null ? null : row.Cells["web_MemSoftMb"].Value.ToString();
                                string hardStr = row.Cells["web_MemHardMb"].Value == null ? null : row.Cells["web_MemHardMb"].Value.ToString();
                                int tmp;
                                // Blank, non-numeric, zero or negative entries become null,
                                // meaning no limit. For example, " 512 " is stored as 512, and
                                // "-1" or "abc" as null.
                                if (!string.IsNullOrWhiteSpace(softStr) && int.TryParse(softStr.Trim(), out tmp) && tmp > 0)
                                    memSoftMb = tmp;
                                if (!string.IsNullOrWhiteSpace(hardStr) && int.TryParse(hardStr.Trim(), out tmp) && tmp > 0)
                                    memHardMb = tmp;
                                // Both limits are cleared when soft is not below hard. For
                                // example, soft 512 with hard 256 saves neither, while soft 256
                                // with hard 512 saves both. A single limit on its own is always
                                // kept.
                                if (memSoftMb.HasValue && memHardMb.HasValue && memSoftMb.Value >= memHardMb.Value)
                                {
                                    MessageBox.Show("Soft Limit musi być niższy od Hard Limit (lub puste). Wartość nie zostanie zapisana.", "Nieprawidłowe limity",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    memSoftMb = null;
                                    memHardMb = null;
                                }

                                api.web_MemSoftMb = memSoftMb;
                                api.web_MemHardMb = memHardMb;

                                // The URL and database name are written even when the limits were
                                // rejected, because only the limits are nulled.
                                db.SingleUpdate(api);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors go only to the event log when one is set, so the user gets no
                    // feedback and the grid keeps the edited values.
                    if (evLog != null) evLog.WriteEntry("Błąd podczas aktualizacji danych w wybranej serwisie API: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }

        private void wygenerujUslugeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridViewDataRowInfo row = rGVWebAPI.CurrentRow as GridViewDataRowInfo;
            if (row != null)
            {
                try
                {
                    int port = 0;
                    string command = string.Empty;
                    // The selected id is stored in the form's webID field, not a local, and the
                    // query lambda below reads that field.
                    webID = Convert.ToInt32(row.Cells["web_Id"].Value);
                    using (ralrotro db = new ralrotro(ConnStrEmo))
                    {
                        subiekt2sklep.model.WebAPI webAPI = db.WebAPIs.Where(x => x.web_Id == webID).FirstOrDefault();
                        // A missing record or an unparsable URL throws here. The catch below then
                        // logs the error and shows it, and nothing is copied.
                        port = new Uri(webAPI.web_URL).Port;
                        var app = subiekt2sklep.Helpers.WebAPIInstaller.GetAppName(webAPI.web_App);
                        // The binary path is built from the pipe-notification executable with
                        // arguments for id, app name and exe, plus a second argument string of
                        // port, id and name.
                        var string_path = WindowsServiceInstaller.GetArgsBinPath($"emoNamedPipeNotifications.exe --i {webID} --t {app.Name} --at {app.Exe}", $"{port} {webID} {app.Name}");

                        // The service name is SWA, then the id, the app name and a trailing I. For
                        // example, id 7 with app name X gives SWA7XI. The copied text holds
                        // create, start and delete commands for that name, one per line.
                        command = $"sc create SWA{webID}{app.Name}I start= auto binpath= \"{string_path}\"";
                        command += Environment.NewLine;
                        command += $"sc start SWA{webID}{app.Name}I";
                        command += Environment.NewLine;
                        command += $"sc delete SWA{webID}{app.Name}I";

                    }

                    Clipboard.SetText(command ?? "");
                    MessageBox.Show("Skopiowano do schowka:" + Environment.NewLine + command, "Bash", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    if (evLog != null) evLog.WriteEntry("Błąd podczas generowania usługi powiadomień dla serwisu API: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    MessageBox.Show("Błąd podczas generowania usługi powiadomień dla serwisu API: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Without a selected row, only a warning is shown and nothing is copied.
                MessageBox.Show("Proszę wybrać serwis API do którego zlecasz instalację usługi niestandardowej.", "Ostrzeżenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
