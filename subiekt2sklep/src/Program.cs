/*
 * Program entry point. It registers a licence, localisation, theme and a cloned culture with its
 * own short-date pattern, then runs the main form. A configuration error deletes the broken config
 * file and copies in a companion file, whose name extends the config path, if
 * CheckConfig.checkFile accepts it. Any other exception goes to the event log and forces a nonzero
 * exit code. In every case Form1.DeletePID is called with the current process id. The exit code
 * falls back to Form1.parametryLiniiPolecen.ExitCode when nothing else set it.
 */
using emoToolKit;
using emoToolKit.objekty;
using subiekt2sklep.Helpers;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Localization;
using Telerik.WinControls.UI.Localization;
using EventLog = System.Diagnostics.EventLog;

namespace subiekt2sklep
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Z.EntityFramework.Extensions.LicenseManager.AddLicense(ZZZKey.licenseName, ZZZKey.licenseKey);
            webserwisy.AllegroAppName = "";
            LocalizationProvider<RadGridLocalizationProvider>.CurrentProvider = new PolishRadGridLocalizationProvider();
            ThemeResolutionService.ApplicationThemeName = "";

            // The current culture can be read-only, so the pattern is changed on a writable clone.
            CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            culture.DateTimeFormat.ShortDatePattern = "";
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            EventLog eventLog;
            try
            {
                Application.CurrentCulture = culture;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // First-chance notifications arrive for every thrown exception, including ones
                // caught later. Only ArgumentOutOfRangeException with a matching stack trace is
                // appended to a file.
                AppDomain.CurrentDomain.FirstChanceException += (s, firstChanceEv) =>
                {
                    try
                    {
                        if (firstChanceEv.Exception is ArgumentOutOfRangeException
                            && firstChanceEv.Exception.StackTrace != null
                            && firstChanceEv.Exception.StackTrace.Contains(""))
                        {
                            File.AppendAllText("", string.Format("", DateTime.Now, firstChanceEv.Exception, Environment.NewLine));
                        }
                    }
                    catch
                    {
                    }
                };
                // Blocks until the main form closes, so exceptions escaping the message loop reach
                // the catches below.
                Application.Run(new Form1());
            }
            catch (ConfigurationErrorsException configEx)
            {
                string configPath = string.Empty;
                // Filename is set when the error names a specific file. Otherwise the path is
                // searched for in the inner exception's message.
                if (!string.IsNullOrEmpty(configEx.Filename))
                {
                    configPath = configEx.Filename;
                    if (File.Exists(configPath))
                    {
                        File.Delete(configPath);
                        eventLog = new EventLog();
                        eventLog.Source = "";
                        eventLog.WriteEntry("", EventLogEntryType.Error);
                        if (File.Exists(configPath + "") && CheckConfig.checkFile(configPath + ""))
                        {
                            File.Copy(configPath + "", configPath);
                            eventLog.WriteEntry("", EventLogEntryType.Information);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(configEx.InnerException?.Message))
                {
                    // Each space-separated token is stripped of characters and tested as a path.
                    // The first token naming an existing file is treated as the config.
                    foreach (string part in configEx.InnerException.Message.Split(' '))
                    {
                        configPath = part.Replace("", string.Empty).Replace("", string.Empty);
                        if (File.Exists(configPath))
                        {
                            File.Delete(configPath);
                            eventLog = new EventLog();
                            eventLog.Source = "";
                            eventLog.WriteEntry("", EventLogEntryType.Error);
                            // The loop stops after the first match whether or not the replacement
                            // copy happens.
                            if (!File.Exists(configPath + "") || !CheckConfig.checkFile(configPath + ""))
                            {
                                break;
                            }
                            File.Copy(configPath + "", configPath);
                            eventLog.WriteEntry("", EventLogEntryType.Information);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                eventLog = new EventLog();
                eventLog.Source = "";
                eventLog.WriteEntry("" + ex.ToString(), EventLogEntryType.Error);
                // A nonzero code set earlier is left as it is.
                if (Environment.ExitCode == 0)
                {
                    Environment.ExitCode = 1;
                }
            }
            finally
            {
                Form1.DeletePID(Process.GetCurrentProcess().Id, null);
                // A nonzero code from the catch above takes precedence over the command-line
                // result.
                if (Environment.ExitCode == 0)
                {
                    Environment.ExitCode = Form1.parametryLiniiPolecen.ExitCode;
                }
                eventLog = null;
            }
        }
    }
}
