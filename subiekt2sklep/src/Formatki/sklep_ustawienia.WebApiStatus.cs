/*
 * Drives the service-status and memory columns of the WebAPI grid, and adds grid context-menu
 * actions that export a stored TLS certificate and grant an account the right to log on as a
 * service. RefreshServiceStatusCache rebuilds two per-web-id dictionaries from the grid rows. It
 * reads service status directly and hands local URLs to StartMemoryProbeBackground, which measures
 * memory on pool threads and writes results back on the UI thread. rGVWebAPI_CellFormatting only
 * reads those dictionaries, so each cache change is followed by a grid refresh to make it visible.
 * The Ensure methods add each menu item at most once, and the click handlers look up the selected
 * row's web id in the database before acting.
 */
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using emoToolKit.Helpers;
using subiekt2sklep.Helpers;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm

    {
        /// <summary>
        /// Odświeża status usług i pamięć dla wpisów w siatce WebAPI. / Refresh service status + memory cache for the WebAPI grid rows.
        /// </summary>
        private void RefreshServiceStatusCache()
        {
            // Any exception ends the refresh silently, leaving whatever the caches held at that
            // point and skipping the repaint.
            try
            {
                // Both caches are emptied first, so a row whose service disappeared or whose URL
                // is no longer local shows a blank cell rather than an old value. Memory cells
                // stay blank until the background probes report.
                _serviceStatusCache.Clear();
                _serviceMemoryCache.Clear();
                var ramTargets = new List<Tuple<int, string>>();
                foreach (GridViewRowInfo row in rGVWebAPI.Rows)
                {
                    var cw = row.Cells[colNr_Web.Name].Value;
                    var ca = row.Cells[a_app_id.Name].Value;
                    int webId, appId;
                    // A row with a null or non-numeric id in either cell is skipped completely,
                    // including its memory probe.
                    if (cw == null || ca == null || !int.TryParse(cw.ToString(), out webId) || !int.TryParse(ca.ToString(), out appId)) continue;
                    if (ManagedAppIds.Contains(appId))
                    {
                        var appName = WebAPIInstaller.GetAppName(appId);
                        if (appName != null && !string.IsNullOrEmpty(appName.Name))
                        {
                            // A multi-instance app has one service per web entry, so name "X" with
                            // webId 3 gives "X_Web3". A single-instance app uses the bare name.
                            var svcName = appName.MultiInstance ? string.Format("{0}_Web{1}", appName.Name, webId) : appName.Name;
                            if (WindowsServiceInstaller.ServiceExists(svcName))
                            {
                                var st = WindowsServiceInstaller.GetStatus(svcName);
                                // Only Running maps to "Uruchomiony", and every other status maps
                                // to "Zatrzymany". With no status value, nothing is stored and the
                                // cell stays blank.
                                if (st.HasValue)
                                    _serviceStatusCache[webId] = st.Value == System.ServiceProcess.ServiceControllerStatus.Running ? "Uruchomiony" : "Zatrzymany";
                            }
                        }
                    }
                    // Memory probing does not depend on ManagedAppIds: any row whose colNazwa cell
                    // holds a local http/https URL is queued.
                    var hostOrUrl = row.Cells[colNazwa.Name].Value?.ToString();
                    if (IsLocalUrl(hostOrUrl)) ramTargets.Add(Tuple.Create(webId, hostOrUrl));
                }
                // Repaints now with the status values; memory values arrive later from the
                // background tasks.
                rGVWebAPI.MasterTemplate.Refresh();
                // The probe sequence number only advances when at least one target was found.
                if (ramTargets.Count > 0) StartMemoryProbeBackground(ramTargets);
            }
            catch { /* ignored */ }
        }

        /// <summary>
        /// CellFormatting dla kolumn statusu usługi i pamięci. / CellFormatting for service status and memory columns.
        /// </summary>
        private void rGVWebAPI_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement == null || e.CellElement.ColumnInfo == null) return;
            var colName = e.CellElement.ColumnInfo.Name;
            // The grid reuses cell elements across columns, so the local colour and font are reset
            // for every cell before the column check. Otherwise the large bold bullet style could
            // carry over into unrelated cells.
            e.CellElement.ResetValue(Telerik.WinControls.VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            e.CellElement.ResetValue(Telerik.WinControls.VisualElement.FontProperty, Telerik.WinControls.ValueResetFlags.Local);
            // Only the two computed columns are formatted, matched by their literal column names.
            if (colName != "cieServisu" && colName != "pamiec") return;
            var row = e.Row as GridViewDataRowInfo;
            if (row == null) { e.CellElement.Text = ""; return; }
            var cellVal = row.Cells[colNr_Web.Name].Value;
            int webId;
            // Non-data rows and rows without a numeric web id get empty text, since there is no
            // key to look up.
            if (cellVal == null || !int.TryParse(cellVal.ToString(), out webId)) { e.CellElement.Text = ""; return; }

            if (colName == "pamiec")
            {
                decimal mem;
                // A missing entry means no probe result yet, no usable measurement, or a non-local
                // URL. For 512.5 the cell shows "512.5 MB", with the decimal separator taken from
                // the current culture.
                if (_serviceMemoryCache.TryGetValue(webId, out mem))
                {
                    e.CellElement.Text = string.Format("{0} MB", mem);
                    e.CellElement.ForeColor = Color.Black;
                }
                else { e.CellElement.Text = ""; e.CellElement.ForeColor = Color.Transparent; }
                return;
            }
            // colName == "cieServisu"
            string st;
            // No entry means the app is unmanaged, the service does not exist, or its status was
            // unavailable.
            if (!_serviceStatusCache.TryGetValue(webId, out st)) { e.CellElement.Text = ""; e.CellElement.ForeColor = Color.Transparent; return; }
            // A single filled circle, green when running and red for any other stored status.
            e.CellElement.Text = "\x25CF";
            e.CellElement.ForeColor = st == "Uruchomiony" ? Color.Green : Color.Red;
            // Enlarges the bullet with the grid's font family at 14pt bold; the reset at the top
            // of the handler undoes this for other cells.
            e.CellElement.Font = new System.Drawing.Font(rGVWebAPI.Font.FontFamily, 14F, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// Określ czy URL wskazuje na adres lokalny. / Determine if the URL points to a local (loopback/LAN/this machine) address.
        /// </summary>
        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return false;
            System.Uri uri;
            // Only absolute http/https URLs qualify. A bare host such as "server1" is not an
            // absolute URI, so it returns false.
            if (!System.Uri.TryCreate(url, System.UriKind.Absolute, out uri)) return false;
            if (uri.Scheme != System.Uri.UriSchemeHttp && uri.Scheme != System.Uri.UriSchemeHttps) return false;
            var host = uri.Host;
            if (string.IsNullOrEmpty(host)) return false;
            host = host.ToLowerInvariant();
            if (host == "localhost" || host == "127.0.0.1") return true;
            // Suffixes include the dot, so "api.home" matches but "myhome" does not.
            if (host.EndsWith(".local") || host.EndsWith(".lan") || host.EndsWith(".home") || host.EndsWith(".internal"))
                return true;
            IPAddress ip;
            // For an IP literal the answer is decided in this block, and the machine-name check
            // never runs.
            if (IPAddress.TryParse(host, out ip))
            {
                if (IPAddress.IsLoopback(ip)) return true;
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    var b = ip.GetAddressBytes();
                    if (b[0] == 10) return true;
                    if (b[0] == 192 && b[1] == 168) return true;
                    if (b[0] == 172 && b[1] >= 16 && b[1] <= 31) return true;
                }
                else if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    if (ip.IsIPv6LinkLocal) return true;
                    // Masking with 0xFE makes first bytes 0xFC and 0xFD both match, which is the
                    // fc00::/7 unique-local range. Link-local fe80:: was accepted just above.
                    if ((ip.GetAddressBytes()[0] & 0xFE) == 0xFC) return true;
                }
                return false;
            }
            // nazwa tego komputera / this machine's name
            try
            {
                var m = System.Environment.MachineName;
                // Case-insensitive match on the exact machine name or any dotted name that starts
                // with it. For machine "SRV01", both "srv01" and "srv01.example" match.
                if (!string.IsNullOrEmpty(m) && (host == m.ToLowerInvariant() || host.StartsWith(m.ToLowerInvariant() + ".")))
                    return true;
            }
            catch { /* ignored for safety */ }
            return false;
        }

        /// <summary>
        /// Uruchom w tle pomiar pamięci dla listy adresów, bez blokowania wątku UI.
        /// Start RAM probe off the UI thread for a list of targets.
        /// </summary>
        private void StartMemoryProbeBackground(List<Tuple<int, string>> targets)
        {
            // Each call takes a new number from the shared counter. Tasks compare against it and
            // discard their results once a newer refresh has started probing.
            var mySeq = System.Threading.Interlocked.Increment(ref _memProbeSequence);
            foreach (var target in targets)
            {
                // Copies the tuple into locals so each lambda captures its own id and URL.
                var capturedId = target.Item1;
                var capturedUrl = target.Item2;
                // One fire-and-forget pool task per target, so results can arrive in any order.
                // Each task updates only its own id's entry.
                System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        AppMemoryProbe.Result probe;
                        // A measurement that throws is logged and then handled like a failed probe
                        // (null).
                        try
                        {
                            probe = AppMemoryProbe.TryMeasure(capturedUrl, new Guid("0041E68E-C486-4E34-8B40-B219C57EF1D3"));
                        }
                        catch (Exception mex)
                        {
                            evLog.WriteEntry("AppWorkingSetProbe(" + capturedUrl + ") exception: " + mex.Message, System.Diagnostics.EventLogEntryType.Error);
                            probe = null;
                        }
                        // A null or unsuccessful probe counts as 0 MB, which the fallback decision
                        // below relies on.
                        var managed = probe != null && probe.Success ? probe.WorkingSetMB : 0m;
                        decimal proc = 0m;
                        // The process working set is the fallback, and if reading it fails the
                        // value stays 0.
                        try { proc = AppMemoryProbe.TryGetSkpProcessWorkingSetMB(); } catch { /* ignored */ }
                        // A warning is logged only when the fallback will be used. If both values
                        // are 0, nothing is logged here and the entry is removed below.
                        if (managed <= 0m && proc > 0m)
                        {
                            evLog.WriteEntry("CieServisu(" + capturedUrl + "): probe failed (" + (probe != null ? probe.Detail : "null") + "), fallback=SKP.exe=" + proc + "MB", System.Diagnostics.EventLogEntryType.Warning);
                        }
                        // Drops superseded results before posting to the UI. The check is repeated
                        // inside the callback because a newer refresh may start between this check
                        // and the callback running.
                        if (System.Threading.Interlocked.Read(ref _memProbeSequence) != mySeq) return;
                        try
                        {
                            // BeginInvoke queues the update onto the UI thread, which owns the
                            // dictionary and the grid. If the form's handle no longer exists the
                            // call throws, and that exception is swallowed.
                            this.BeginInvoke(new Action(() =>
                            {
                                if (System.Threading.Interlocked.Read(ref _memProbeSequence) != mySeq) return;
                                // The probe value wins, then the process fallback, otherwise the
                                // entry is removed. For example, managed 0 and proc 230 stores 230
                                // and the cell shows "230 MB".
                                if (managed > 0m) _serviceMemoryCache[capturedId] = managed;
                                else if (proc > 0m) _serviceMemoryCache[capturedId] = proc;
                                else _serviceMemoryCache.Remove(capturedId);
                                rGVWebAPI.MasterTemplate.Refresh();
                            }));
                        }
                        catch { /* ignored */ }
                    }
                    catch (Exception ex)
                    {
                        // Logs any failure in the task that the inner handlers did not catch.
                        evLog.WriteEntry("SKP.exe working set probe outer catch: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                });
            }
        }
        /// <summary>
        /// Dodaje pozycję "Eksportuj certyfikat..." do menu kontekstowego siatki.
        /// Ensure "Eksportuj certyfikat..." entry in the grid context menu without regenerating the Designer file.
        /// </summary>
        private void EnsureExportCertMenuItem()
        {
            // Returns early if an item with this Name already exists, so repeated calls add
            // neither a second item nor a second click handler.
            if (cmsAPI == null) return;
            foreach (ToolStripItem ti in cmsAPI.Items)
                if (ti != null && ti.Name == "zapiszCertyfikatToolStripMenuItem") return;
            var mi = new ToolStripMenuItem();
            mi.Name = "zapiszCertyfikatToolStripMenuItem";
            mi.Text = "Eksportuj certyfikat (\u200b.cer)...";
            mi.Size = new Size(223, 22);
            try
            {
                // The icon is optional: a missing file or a load error leaves the item without an
                // image.
                var p = Path.Combine(Application.StartupPath, "icons", "export.png");
                if (File.Exists(p))
                    using (var fs = File.OpenRead(p)) mi.Image = Image.FromStream(fs);
            }
            catch { /* ignored */ }
            mi.Click += zapiszCertyfikatNaDyskuToolStripMenuItem_Click;
            cmsAPI.Items.Add(mi);
        }

        /// <summary>
        /// Zapisuje certyfikat TLS wybranego wpisu WebAPI do pliku .cer.
        /// Export the selected WebAPI entry's stored TLS certificate to a .cer file.
        /// </summary>
        private void zapiszCertyfikatNaDyskuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the current row, not the selection. Anything that is not a data row gives null
            // and the warning.
            GridViewDataRowInfo row = rGVWebAPI.CurrentRow as GridViewDataRowInfo;
            if (row == null) { MessageBox.Show("Najpierw wybierz wpis w siatce.", "Certyfikat", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            int selWebId;
            var cellVal = row.Cells[colNr_Web.Name].Value;
            if (cellVal == null || !int.TryParse(cellVal.ToString(), out selWebId))
            { MessageBox.Show("Niepoprawne ID web (nr_Web) w siatce.", "Certyfikat", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            byte[] webCert = null;
            string webHostName = null;
            try
            {
                // Reads the first record with the matching web_Id, and the context is disposed
                // before the save dialog opens.
                using (var dbBase = new ralrotro(ConnStrEmo))
                {
                    var rec = dbBase.WebAPIs.FirstOrDefault(q => q.web_Id == selWebId);
                    if (rec != null) { webCert = rec.web_Cert; webHostName = rec.web_HostName; }
                }
            }
            catch (Exception ex) { MessageBox.Show("Błąd odczytu z bazy danych: " + ex.Message, "Certyfikat", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            // A missing record and an empty certificate both end here, since both leave webCert
            // null or empty.
            if (webCert == null || webCert.Length == 0)
            { MessageBox.Show("Brak certyfikatu TLS dla wybranego web id (web_Cert jest pusty).", "Certyfikat", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            // Host "api.example" suggests "Certyfikat_api.example.cer". No host with id 4 suggests
            // "Certyfikat_WebId_4.cer".
            var suggested = !string.IsNullOrEmpty(webHostName) ? ("Certyfikat_" + webHostName + ".cer") : ("Certyfikat_WebId_" + selWebId.ToString() + ".cer");
            using (var save = new SaveFileDialog())
            {
                save.Filter = "Certyfikat X.509 DER|*.cer|Wszystkie pliki|*.*";
                save.DefaultExt = "cer"; save.AddExtension = true;
                save.FileName = suggested; save.OverwritePrompt = true;
                save.Title = "Eksport certyfikatu serwera (TLS)";
                if (save.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    // Writes the bytes exactly as stored in web_Cert, with no conversion.
                    File.WriteAllBytes(save.FileName, webCert);
                    evLog?.WriteEntry("Eksport certyfikatu web_Cert do: " + save.FileName + " (web_Id=" + selWebId.ToString() + ", host: " + (webHostName ?? "n/a") + ")", bralaVik.Helpers.New.EventType.Notification);
                    MessageBox.Show("Certyfikat zapisany do pliku: " + save.FileName + Environment.NewLine + Environment.NewLine + "Nie nadaje uprawnienia na ufność klientowi bez manuelnego kroku (commit do Trusted People).", "Eksport", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    evLog?.WriteEntry("Błąd zapisu certyfikatu: " + ex.Message, bralaVik.Helpers.New.EventType.BackError);
                    MessageBox.Show("Błąd zapisu pliku certyfikatu: " + ex.Message, "Certyfikat", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Dodaje pozycję zmiany poświadczeń do menu kontekstowego siatki. / Context menu entry for changing the credentials.
        /// </summary>
        private void EnsureChangeCredsMenuItem()
        {
            // Uses the same name-keyed, add-once pattern as the certificate item.
            if (cmsAPI == null) return;
            foreach (ToolStripItem ti in cmsAPI.Items)
                if (ti != null && ti.Name == "zmianaPoswiadczenToolStripMenuItem") return;
            var mi = new ToolStripMenuItem();
            mi.Name = "zmianaPoswiadczenToolStripMenuItem";
            mi.Text = "Zmia PasswordAD...";
            mi.Size = new Size(223, 22);
            mi.Click += zmianaPoswiadczenToolStripMenuItem_Click;
            cmsAPI.Items.Add(mi);
        }

        /// <summary>
        /// Dodaje pozycję "Nadaj logowanie jako usługę" do menu kontekstowego siatki. / Context menu entry granting the right to log on as a service.
        /// </summary>
        private void EnsureServiceLogonRightMenuItem()
        {
            // Uses the same name-keyed, add-once pattern; the handler is attached only when the
            // item is created.
            if (cmsAPI == null) return;
            foreach (ToolStripItem ti in cmsAPI.Items)
                if (ti != null && ti.Name == "prawoLogowaniaToolStripMenuItem") return;
            var mi = new ToolStripMenuItem();
            mi.Name = "prawoLogowaniaToolStripMenuItem";
            mi.Text = "Nadaj logowanie jako usługę (SeServiceLogonRight)...";
            mi.Size = new Size(223, 22);
            mi.Click += prawoLogowaniaToolStripMenuItem_Click;
            cmsAPI.Items.Add(mi);
        }

        /// <summary>
        /// Nadaje kontu zapisanemu przy wybranym wpisie prawo logowania jako usługa (wymaga uprawnień administratora).
        /// Grants the account stored for the selected entry the right to log on as a service (requires admin).
        /// </summary>
        private void prawoLogowaniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridViewDataRowInfo row = rGVWebAPI.CurrentRow as GridViewDataRowInfo;
            if (row == null) { MessageBox.Show("Najpierw wybierz wpis web id (nr_Web) w siatce.", "Logowanie jako usługa", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            // The admin check comes before any parsing or database access, so a non-admin sees
            // this warning whatever row is selected.
            if (!IsAdmin()) { MessageBox.Show("Do wstawienia prawa wymagane są uprawnienia **administratora** (uruchom program jako Administrator).", "Logowanie jako usługa", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            int selWebId;
            var cellVal = row.Cells[colNr_Web.Name].Value;
            if (cellVal == null || !int.TryParse(cellVal.ToString(), out selWebId))
            { MessageBox.Show("Niepoprawne ID web (nr_Web) w siatce.", "Logowanie jako usługa", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            string adUser = null;
            try
            {
                using (var dbBase = new ralrotro(ConnStrEmo))
                {
                    // When no record is found, the handler shows its own error and returns from
                    // inside the using block, which still disposes the context.
                    var rec = dbBase.WebAPIs.FirstOrDefault(q => q.web_Id == selWebId);
                    if (rec == null)
                    { MessageBox.Show("Nie znaleziono wpisu dla wybranego web id.", "Logowanie jako usługa", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
                    // web_User is stored encrypted and is decrypted only when non-empty. An empty
                    // value leaves adUser null, which leads to the informational message below.
                    if (!string.IsNullOrEmpty(rec.web_User))
                        adUser = subiekt2sklep.Helpers.CryptoHelper.Decrypt(rec.web_User);
                }
            }
            catch (Exception ex) { MessageBox.Show("Błąd odczytu z bazy danych: " + ex.Message, "Logowanie jako usługa", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            if (string.IsNullOrWhiteSpace(adUser))
            { MessageBox.Show("Brak zapisanego konta AD dla wybranego web id. Uzupełnij Logowanie (login/konto) w edycji wpisu - LocalSystem nie wymaga tej czynności.", "Logowanie jako usługa", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
            // Runs after the database context is closed, and success or failure is read from
            // Success and ErrorMessage.
            WebAPIInstaller.CredentialChangeResult result = WebAPIInstaller.GrantServiceLogonRight(adUser);
            if (result.Success)
                MessageBox.Show("Pomy\u015blnie nadano, \u017ce **\u0022" + adUser + "\u0022** jest w\u015b\u0119pskony na Servis jako wersja us\u0142ugi LSA.", "Logowanie jako usługa", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Nie mo\u017cna nada\u0107 prawa logowania jako us\u0142uga: " + result.ErrorMessage, "Logowanie jako usługa", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
