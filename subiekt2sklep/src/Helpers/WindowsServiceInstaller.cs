/*
 * Installs, reconfigures, starts, stops and removes Windows services by running sc.exe for
 * configuration and using ServiceController for status and control. InstallOrUpdate builds a
 * quoted binPath, runs sc create or config, then adds the description, the registry delay flag and
 * the failure actions; these later steps need the service entry that the first sc call makes.
 * StopWithGuard can first ask an HTTP API to drain the service, then issues an SCM stop and polls
 * the status until a single deadline; RestartWithGuard chains it with Start. The class keeps no
 * state of its own. Failures inside sc.exe surface as exceptions, while the ServiceController
 * paths mostly return a ServiceOpResult.
 */
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;

namespace subiekt2sklep.Helpers
{
    public static class WindowsServiceInstaller
    {
        /// <summary>
        /// Worked case: the input x\"y (a backslash, then a quote) becomes x\\\"y, so the backslash
        /// stays literal and the quote survives inside the outer quoted segment.
        /// </summary>
        private static string EscapeQuotes(string s)
        {
            // Null and empty are returned unchanged; each quote becomes \" and the backslashes before it are
            // doubled, so sc.exe reads a plain quote after the same backslashes.
            if (string.IsNullOrEmpty(s)) return s;
            // w ArgsBinPath zostaje para cudzysłowów jako granice segmentu
            return Regex.Replace(s, @"(\\*)""", m => m.Groups[1].Value + m.Groups[1].Value + @"\""");
        }

        /// <summary>
        /// binData is wrapped in the outer quotes but not escaped, and only parameters go through
        /// EscapeQuotes; blank parameters give just the quoted binData, with no trailing space.
        /// </summary>
        public static string GetArgsBinPath(string binData, string parameters)
        {
            if (string.IsNullOrWhiteSpace(parameters)) return Quote(binData);
            return Quote(binData + " " + EscapeQuotes(parameters));
        }

        public static void InstallOrUpdate(ServiceConfig cfg)
        {
            // Checked before any sc call, so a missing EXE leaves an existing service untouched.
            if (!File.Exists(cfg.ExePath))
                throw new FileNotFoundException("Nie znaleziono pliku EXE usługi.", cfg.ExePath);

            bool exists = ServiceExists(cfg.ServiceName);

            // buduj binPath: "<Exe>" <args>; ścieżka EXE we własnych cudzysłowach, bo folder może mieć spacje
            string binPath = Quote(EscapeQuotes(Quote(cfg.ExePath) + (string.IsNullOrWhiteSpace(cfg.ExeArgs) ? "" : " " + cfg.ExeArgs)));

            // The binPath trace, for the EXE C:\Prog Files\s.exe with arguments -x: the inner
            // string is "C:\Prog Files\s.exe" -x, escaping gives \"C:\Prog Files\s.exe\" -x, and
            // the outer Quote wraps it all so that sc receives one argument.
            if (!exists)
            {
                // sc expects each option as "name= value", with the space after the equals sign;
                // PasswordForSc supplies its own leading space, or nothing at all for built-in
                // accounts.
                RunSc($"create {Quote(cfg.ServiceName)} binPath= {binPath} start= {StartModeToSc(cfg.StartMode)} obj= {Quote(AccountForSc(cfg))}{PasswordForSc(cfg)}");
            }
            else
            {
                // ważne: config zmieniamy niezależnie od stanu usługi
                RunSc($"config {Quote(cfg.ServiceName)} binPath= {binPath} start= {StartModeToSc(cfg.StartMode)} obj= {Quote(AccountForSc(cfg))}{PasswordForSc(cfg)}");
            }

            // A blank description is skipped, so an existing description is kept rather than
            // cleared.
            if (!string.IsNullOrWhiteSpace(cfg.Description))
                RunSc($"description {Quote(cfg.ServiceName)} {Quote(cfg.Description)}");

            // AD: Delayed Auto-Start (jeśli wybrany tryb)
            if (cfg.DelayedAutoStart || cfg.StartMode == StartMode.AutomaticDelayed)
                SetDelayedAutoStart(cfg.ServiceName, true);

            // AC: Failure Actions
            if (cfg.Recovery?.Actions != null && cfg.Recovery.Actions.Any())
                SetRecoveryOptions(cfg.ServiceName, cfg.Recovery);
        }

        /// <summary>
        /// The result of Stop is ignored, so delete runs even if the stop timed out. RunSc throws
        /// on a nonzero sc exit, so this method can throw instead of returning Fail.
        /// </summary>
        public static ServiceOpResult Uninstall(string serviceName, TimeSpan? stopTimeout = null)
        {
            if (ServiceExists(serviceName))
            {
                Stop(serviceName, stopTimeout ?? TimeSpan.FromSeconds(30));
                RunSc($"delete {Quote(serviceName)}");
                return ServiceOpResult.Ok("Usługa odinstalowana.");
            }
            return ServiceOpResult.Fail("Usługa nie istnieje: " + serviceName);
        }

        /// <summary>
        /// There is no existence check here; an unknown service, a failed Start() or a
        /// WaitForStatus timeout each end up in the catch and come back as Fail, carrying the
        /// exception.
        /// </summary>
        public static ServiceOpResult Start(string serviceName, TimeSpan timeout)
        {
            try
            {
                using (var sc = new ServiceController(serviceName))
                {
                    if (sc.Status == ServiceControllerStatus.Running) return ServiceOpResult.Ok("Usługa jest już uruchomiona.");
                    sc.Start();
                    sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
                }
                return ServiceOpResult.Ok("Usługa uruchomiona.");
            }
            catch (Exception ex)
            {
                return ServiceOpResult.Fail("Nie można uruchomić usługi " + serviceName + ": " + ex.Message, ex);
            }
        }
        /// <summary>
        /// Unlike Start, a missing service is reported as Fail before any ServiceController is
        /// built.
        /// </summary>
        public static ServiceOpResult Stop(string serviceName, TimeSpan timeout)
        {
            if (!ServiceExists(serviceName))
                return ServiceOpResult.Fail("Usługa nie istnieje: " + serviceName);

            try
            {
                using (var sc = new ServiceController(serviceName))
                {
                    if (sc.Status == ServiceControllerStatus.Stopped) return ServiceOpResult.Ok("Usługa jest już zatrzymana.");
                    sc.Stop();
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }
                return ServiceOpResult.Ok("Usługa zatrzymana.");
            }
            catch (Exception ex)
            {
                return ServiceOpResult.Fail("Nie można zatrzymać usługi " + serviceName + ": " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Compares against the service key name, not the display name, ignoring case; it
        /// enumerates every service on each call.
        /// </summary>
        public static bool ServiceExists(string serviceName)
        {
            return ServiceController.GetServices()
                                    .Any(s => s.ServiceName.Equals(serviceName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// null means the service is missing or its status could not be read; callers treat both
        /// the same.
        /// </summary>
        public static ServiceControllerStatus? GetStatus(string serviceName)
        {
            if (!ServiceExists(serviceName)) return null;
            try { using (var sc = new ServiceController(serviceName)) return sc.Status; }
            catch { return null; }
        }

        /// <summary>
        /// Returns false at once if the status becomes null, so a service that disappears while
        /// being waited on counts as a failure. Example: timeout 5s, poll 2s gives checks at about
        /// 0, 2 and 4s, then one last check after the loop. A zero timeout skips the loop and
        /// leaves only that last check.
        /// </summary>
        public static bool WaitForStatusNoThrow(string serviceName, ServiceControllerStatus desired, TimeSpan timeout, TimeSpan? pollInterval = null)
        {
            var poll = pollInterval ?? TimeSpan.FromSeconds(1);
            var until = DateTime.UtcNow + timeout;
            while (DateTime.UtcNow < until)
            {
                var st = GetStatus(serviceName);
                if (st == null) return false;
                if (st.Value == desired) return true;
                Thread.Sleep(poll);
            }
            var now = GetStatus(serviceName);
            return now != null && now.Value == desired;
        }

        /// <summary>
        /// A null evLog turns logging off, and errors while writing are swallowed, so logging never
        /// changes the outcome of an operation.
        /// </summary>
        private static void Log(bralaVik.Helpers.EventLogHelper evLog, string ctx, string message, EventType type)
        {
            if (evLog == null) return;
            try { evLog.WriteEntry(ctx + ": " + message, type); }
            catch { }
        }

        /// <summary>Zatrzymanie z guardem: best-effort DRAIN przez API → czekaj na 0 leasów → z fallbackiem na twarde Stop.</summary>
        public static ServiceOpResult StopWithGuard(string serviceName, string baseUrl, string connStrEmo, TimeSpan totalTimeout, bralaVik.Helpers.EventLogHelper evLog = null)
        {
            var ctx = "MobileOrders_Runner.StopWithGuard(" + serviceName + ")";

            if (!ServiceExists(serviceName))
            {
                Log(evLog, ctx, "SKIP (not exists)", EventType.Warning);
                return ServiceOpResult.Fail("Usługa nie istnieje: " + serviceName);
            }

            var st0 = GetStatus(serviceName);
            // If the status cannot be read, st0 is null here and the method carries on, logging
            // status=null.
            if (st0 == ServiceControllerStatus.Stopped)
            {
                Log(evLog, ctx, "ALREADY_STOPPED", EventType.Information);
                return ServiceOpResult.Ok("Usługa jest już zatrzymana.");
            }

            Log(evLog, ctx, $"BEGIN status={(st0?.ToString() ?? "null")} base={(string.IsNullOrEmpty(baseUrl) ? "none" : baseUrl)} timeout={(int)totalTimeout.TotalSeconds}s", EventType.Information);

            // A single deadline is shared by the drain wait and the final status wait.
            var deadline = DateTime.UtcNow + totalTimeout;

            // 1) API DRAIN + poll leases
            if (!string.IsNullOrEmpty(baseUrl) && Uri.TryCreate(baseUrl, UriKind.Absolute, out var uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                // The token is only looked for when a connection string is given, and the drain is
                // only tried when the base URL is an absolute http or https address.
                var token = string.IsNullOrEmpty(connStrEmo) ? null : emoToolKit.Helpers.AdminTokenLoader.TryLoad(connStrEmo);
                if (!string.IsNullOrEmpty(token))
                {
                    try
                    {
                        Log(evLog, ctx, "DRAIN request…", EventType.Information);
                        var ok = emoToolKit.Helpers.ApiDiagnosticsClient.RequestDrain(baseUrl, token, "StopWithGuard", "MobileOrders_Runner");
                        if (ok)
                        {
                            Log(evLog, ctx, "DRAIN acked; waiting leases=0…", EventType.Information);
                            // The lease wait gets whatever budget is left, but never less than 5s,
                            // so a slow drain request can push the total past totalTimeout.
                            var waitLeases = deadline - DateTime.UtcNow;
                            if (waitLeases < TimeSpan.FromSeconds(5)) waitLeases = TimeSpan.FromSeconds(5);
                            var reachedZero = emoToolKit.Helpers.ApiDiagnosticsClient.WaitUntilLeasesZero(baseUrl, waitLeases, TimeSpan.FromSeconds(2));
                            // Whether the leases reached zero is only logged; the hard stop below
                            // runs in either case.
                            Log(evLog, ctx, $"LEASES→{(reachedZero ? "0" : "not_zero")}", reachedZero ? EventType.Information : EventType.Warning);
                        }
                        else
                        {
                            Log(evLog, ctx, "DRAIN request ignored/unsupported (fallback to hard stop)", EventType.Warning);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the drain calls is logged and control falls through
                        // to the hard stop.
                        Log(evLog, ctx, "DRAIN call EXC: " + ex.Message + " (fallback to hard stop)", EventType.Warning);
                    }
                }
                else
                {
                    Log(evLog, ctx, "ADMIN TOKEN missing; skip API DRAIN", EventType.Information);
                }
            }
            else
            {
                Log(evLog, ctx, "NO ApiBaseUrl/feature-flag; skip API DRAIN", EventType.Information);
            }

            // 2) twarde Stop w SCM, jeżeli jeszcze nie zatrzymana
            try
            {
                using (var sc = new ServiceController(serviceName))
                {
                    var stNow = sc.Status;
                    // StopPending is left alone, so a stop already in progress is not requested a
                    // second time.
                    if (stNow != ServiceControllerStatus.Stopped && stNow != ServiceControllerStatus.StopPending)
                    {
                        Log(evLog, ctx, $"SCM Stop() (current={stNow})", EventType.Information);
                        // A failing Stop() is only logged; the wait below still decides the
                        // result.
                        try { sc.Stop(); }
                        catch (Exception exStop) { Log(evLog, ctx, "Stop() EXC: " + exStop.Message, EventType.Warning); }
                    }
                    else
                    {
                        Log(evLog, ctx, $"SCM already {(stNow == ServiceControllerStatus.Stopped ? "Stopped" : "StopPending")}", EventType.Information);
                    }
                }
            }
            catch (Exception exCtrl)
            {
                Log(evLog, ctx, "CTRL EXC: " + exCtrl.Message, EventType.Warning);
            }

            // 3) czekaj na Stopped, aż do deadline
            var remain = deadline - DateTime.UtcNow;
            // When less than 10s remain, the wait is set to 30s rather than to the remainder.
            // Example: totalTimeout 20s and a drain that used 15s leave 5s, which becomes 30s.
            if (remain < TimeSpan.FromSeconds(10)) remain = TimeSpan.FromSeconds(30);
            var ok2 = WaitForStatusNoThrow(serviceName, ServiceControllerStatus.Stopped, remain, pollInterval: null);

            if (ok2)
            {
                Log(evLog, ctx, "DONE stopped", EventType.Information);
                return ServiceOpResult.Ok("Usługa zatrzymana.");
            }
            else
            {
                // The final status goes into the failure message; null means the service could no
                // longer be read.
                var stFinal = GetStatus(serviceName);
                var msgFail = "Timeout waiting for Stopped: " + serviceName + ". Status=" + (stFinal?.ToString() ?? "null");
                Log(evLog, ctx, msgFail, EventType.Error);
                return ServiceOpResult.Fail(msgFail);
            }
        }

        /// <summary>Restart z guardem: Stop (drain + fallback) → Check Stopped → Start.</summary>
        public static ServiceOpResult RestartWithGuard(string serviceName, string baseUrl, string connStrEmo, TimeSpan totalTimeout, bralaVik.Helpers.EventLogHelper evLog = null)
        {
            var ctx = "MobileOrders_Runner.RestartWithGuard(" + serviceName + ")";

            // Wydziel co najmniej 30 sekund na Start
            var stopBudget = TimeSpan.FromTicks(totalTimeout.Ticks / 2);
            if (stopBudget < TimeSpan.FromSeconds(30)) stopBudget = TimeSpan.FromSeconds(30);

            Log(evLog, ctx, $"BEGIN totalTimeout={(int)totalTimeout.TotalSeconds}s stopBudget={(int)stopBudget.TotalSeconds}s", EventType.Information);

            // 1) Stop z guardem
            var stopRes = StopWithGuard(serviceName, baseUrl, connStrEmo, stopBudget, evLog);
            // A failed stop returns the stop result unchanged, and Start is never attempted.
            if (!stopRes.Success)
            {
                Log(evLog, ctx, "STOP FAILED → abort Start", EventType.Error);
                return stopRes;
            }

            Log(evLog, ctx, "STOPPED OK → START", EventType.Information);
            // Start gets the same stopBudget, not the time left over after the stop.
            var startRes = Start(serviceName, stopBudget); // ten sam budżet na Start

            Log(evLog, ctx, "START result " + startRes.Success + " msg=" + startRes.Message, startRes.Success ? EventType.Information : EventType.Error);
            return startRes;
        }

        private static void SetDelayedAutoStart(string serviceName, bool enabled)
        {
            // registry: HKLM\SYSTEM\CurrentControlSet\Services\<ServiceName> DelayedAutoStart
            using (var k = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName, writable: true))
            {
                if (k == null) throw new InvalidOperationException("Brak klucza usługi w rejestrze.");
                // Written as a DWORD of 1 or 0 under HKLM, which needs write access to that key.
                k.SetValue("DelayedAutoStart", enabled ? 1 : 0, RegistryValueKind.DWord);
            }
        }

        private static void SetRecoveryOptions(string serviceName, RecoveryOptions r)
        {
            // A negative reset period is clamped to 0.
            int resetSec = (int)Math.Max(0, r.ResetPeriod.TotalSeconds);
            // Each action is written as its string form followed by its delay in milliseconds, all
            // joined by slashes. Example: two actions with 60s and 120s delays give
            // Action/60000/Action/120000, with the two Action values in their string form.
            string actions = string.Join("/", r.Actions.Select(a => $"{a.Action}/{(int)a.Delay.TotalMilliseconds}"));
            RunSc($"failure {Quote(serviceName)} reset= {resetSec} actions= {actions}");
            // failureflag 1 makes the failure actions apply also when the service stops with an
            // error, not only when it crashes.
            RunSc($"failureflag {Quote(serviceName)} 1");
        }

        private static string StartModeToSc(StartMode m)
        {
            // AutomaticDelayed shares "auto" with Automatic, and any mode not listed maps to
            // "disabled".
            switch (m) { case StartMode.Automatic: case StartMode.AutomaticDelayed: return "auto"; case StartMode.Manual: return "demand"; default: return "disabled"; }
        }

        private static string AccountForSc(ServiceConfig cfg)
        {
            // A null account means LocalSystem; the value is trimmed and built-in aliases are
            // normalized, so " networkservice " becomes NT AUTHORITY\NetworkService. Any other
            // name is returned trimmed, as it was given.
            var acc = (cfg.Account ?? "LocalSystem").Trim();
            if (acc.Equals("System", StringComparison.OrdinalIgnoreCase) || acc.Equals("LocalSystem", StringComparison.OrdinalIgnoreCase)) return "LocalSystem";
            if (acc.Equals("LocalService", StringComparison.OrdinalIgnoreCase) || acc.Equals("NT AUTHORITY\\LocalService", StringComparison.OrdinalIgnoreCase)) return "NT AUTHORITY\\LocalService";
            if (acc.Equals("NetworkService", StringComparison.OrdinalIgnoreCase) || acc.Equals("NT AUTHORITY\\NetworkService", StringComparison.OrdinalIgnoreCase)) return "NT AUTHORITY\\NetworkService";
            return acc;
        }

        private static string PasswordForSc(ServiceConfig cfg)
        {
            var acc = AccountForSc(cfg);
            // Built-in accounts take no password, so sc gets no password= option for them even if
            // one is set.
            if (acc.Equals("LocalSystem", StringComparison.OrdinalIgnoreCase) ||
                acc.Equals("NT AUTHORITY\\LocalService", StringComparison.OrdinalIgnoreCase) ||
                acc.Equals("NT AUTHORITY\\NetworkService", StringComparison.OrdinalIgnoreCase)) return "";
            return string.IsNullOrEmpty(cfg.Password) ? "" : $" password= {Quote(cfg.Password)}";
        }

        internal static void RunSc(string args)
        {
            // Both output streams are redirected so that their text can go into the exception
            // message.
            using (var p = Process.Start(new ProcessStartInfo { FileName = "sc.exe", Arguments = args, UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                if (p == null) throw new InvalidOperationException("Nie można uruchomić sc.exe.");
                var stdout = p.StandardOutput.ReadToEnd(); var stderr = p.StandardError.ReadToEnd(); p.WaitForExit();
                // Every nonzero exit throws, which turns sc.exe errors into exceptions for
                // InstallOrUpdate, Uninstall and SetRecoveryOptions.
                if (p.ExitCode != 0) throw new InvalidOperationException("sc.exe exit " + p.ExitCode + ": " + Environment.NewLine + stdout + Environment.NewLine + stderr);
            }
        }

        /// <summary>
        /// Adds no escaping of its own; callers run EscapeQuotes first where the value may contain
        /// quotes.
        /// </summary>
        private static string Quote(string s) { return "\"" + s + "\""; }
    }
}
