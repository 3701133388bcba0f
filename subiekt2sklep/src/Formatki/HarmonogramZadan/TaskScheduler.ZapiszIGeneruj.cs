/*
 * Turns the form's schedule settings into a Windows Task Scheduler task that launches this same
 * executable with command-line arguments. Saving registers the task in a named folder under the
 * user and password typed into the form. Generating registers nothing: it builds the PowerShell
 * commands and the task XML and shows them in a dialog for copying or saving. Both paths run the
 * same selection check and share the daily trigger builder, and both use the queued `_akcje` list
 * when it is not empty, else one argument string built from the selected radio button. A third
 * handler highlights and locks the orders settings when that option is chosen.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using valroDex;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.HarmonogramZadan
{
    public partial class TaskScheduler : RadForm
    {
        /// <summary>
        /// Builds and registers the task, then clears the action queue, offers to open the
        /// scheduler console, logs the entry and closes the form. Any exception in these steps
        /// lands in the outer catch, which leaves the form open.
        /// </summary>
        private void butZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                bool wybrano = true;
                // The check passes if at least one action is queued or any of the twelve radio
                // buttons is checked. Otherwise the user is asked to pick one and nothing is
                // created.
                if (_akcje.Count == 0 &&
                    !rBProducts.IsChecked &&
                    !rBOrders.IsChecked &&
                    !rBInvoiceOrReceipt.IsChecked &&
                    !rBProductParameters.IsChecked &&
                    !rBSendInvoicesFromSubiekt.IsChecked &&
                    !rBBackupDatabase.IsChecked &&
                    !rBAllegro.IsChecked &&
                    !rBSendWarehousesQuantity.IsChecked &&
                    !rBMarketplaceConfiguration.IsChecked &&
                    !rbSendParcels.IsChecked &&
                    !rBProductsImport.IsChecked &&
                    !rBCustomers.IsChecked)
                {
                    RadMessageBox.SetThemeName("Windows8");
                    RadMessageBox.Show("Wybierz co najmniej jeden rodzaj wywołania z wiersza polecenia", "Uwaga", MessageBoxButtons.OK, RadMessageIcon.Info);
                    wybrano = false;
                }

                if (wybrano)
                {
                    #region Ustalanie zmiennych zadania
                    string ustawienieSklep = string.Empty;
                    string unitTxt = string.Empty;
                    TimeSpan interwal = new TimeSpan();
                    DateTime startAt = new DateTime();

                    using (TaskService ts = new TaskService())
                    {
                        TaskDefinition td = ts.NewTask();
                        string defDesc = "Zadania cykliczne dla subiekt2sklep";
                        // An empty or whitespace-only description falls back to the fixed default
                        // text.
                        td.RegistrationInfo.Description = !string.IsNullOrWhiteSpace(tBTaskDescription.Text.ToString()) ? tBTaskDescription.Text.ToString() : defDesc;
                        td.RegistrationInfo.Source = soft;
                        td.RegistrationInfo.Author = soft;
                        td.RegistrationInfo.Date = DateTime.Now;

                        // Robocze deklaracje zmiennych odnoszących się do poszczególnych metod formularza
                        bool useOnlyWeeklyDays = false;
                        // Stays 0 unless the weekly-step unit is chosen. It then holds the step in
                        // days, and `useOnlyWeeklyDays` records whether that step is a whole
                        // number of weeks.
                        int weeklyDaysStep = 0;


                        #region TaskSettings
                        // Without the additional settings the task starts now and repeats every
                        // two hours; see the else branch.
                        if (cBAddTaskSchedulerAdditionalSettings.Checked == true)
                        {
                            double value = 0;
                            // The numeric field's decimal is turned into a double through its
                            // string form. If parsing fails, `value` stays 0.
                            double.TryParse(nUTimeValue.Value.ToString(), out value);

                            if (string.IsNullOrWhiteSpace(cBTimeUnit.Text))
                            {
                                MessageBox.Show(this, "Musisz podać jednostkę czasową odnoszącą się do proaramowanych zadań", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // An empty unit aborts the save after the message box above; the
                                // form stays open with the entered values.
                                return;
                            }
                            unitTxt = cBTimeUnit.Text.ToString();
                            // Takes the picker's full date and time, which the daily trigger then
                            // uses as its first run.
                            DateTime.TryParse(dateTimePickerTimeOnly.Value.ToString(), out startAt);
                            // Maps the unit text to the repeat interval. Any other non-empty text
                            // gives 24 hours here, while the XML export gives 2 hours.
                            switch (unitTxt)
                            {
                                case "minuty":
                                    interwal = TimeSpan.FromMinutes(value);
                                    break;
                                case "godziny":
                                    interwal = TimeSpan.FromHours(value);
                                    break;
                                case "dni":
                                    interwal = TimeSpan.FromDays(value);
                                    break;
                                case "co X dni tygodnia":
                                    interwal = TimeSpan.FromDays(value);
                                    // Example: a value of 14 sets the step to 14, and 14 % 7 == 0
                                    // selects the weekly trigger. A value of 10 keeps the daily
                                    // trigger with a 10-day interval.
                                    weeklyDaysStep = int.Parse(nUTimeValue.Value.ToString());
                                    if (int.Parse(nUTimeValue.Value.ToString()) % 7 == 0)
                                    {
                                        useOnlyWeeklyDays = true;
                                    }
                                    break;
                                // This unit is measured in hours and goes through the daily
                                // trigger like "godziny".
                                case "co h dni tygodnia":
                                    interwal = TimeSpan.FromHours(value);
                                    break;
                                default:
                                    interwal = TimeSpan.FromHours(24);
                                    break;
                            }
                        }
                        else
                        {
                            // Default schedule when the extra settings are off: first run now,
                            // then every two hours.
                            startAt = DateTime.Now;
                            interwal = TimeSpan.FromHours(2);
                        }

                        td.Settings.Enabled = true;
                        td.Settings.RestartCount = 3;
                        td.Settings.RestartInterval = TimeSpan.FromMinutes(1);
                        // The execution time limit equals the repeat interval, so a run is stopped
                        // after it has lasted one full interval.
                        td.Settings.ExecutionTimeLimit = interwal;
                        #endregion

                        // The shop name from the configuration prefixes the task name at
                        // registration and in the log entry.
                        ustawienieSklep = GetConfigShopName(SklepId);

                        #region BackupDatabase
                        // The backup check box outranks the other triggers: the task then runs
                        // weekly on Mondays at the start time, whatever interval was chosen.
                        if (cBBackupDatabase.Checked)
                        {
                            WeeklyTrigger dt = new WeeklyTrigger
                            {
                                StartBoundary = startAt,
                                ExecutionTimeLimit = interwal,
                                DaysOfWeek = DaysOfTheWeek.Monday //start zadania tylko w poniedziałki
                            };
                            td.Triggers.Add(dt);
                        }
                        #endregion

                        #region CoDniTygodnia
                        else if (useOnlyWeeklyDays)
                        {
                            // Example: a step of 21 days gives `WeeksInterval` 21 / 7 = 3, so the
                            // trigger fires every third week.
                            WeeklyTrigger wt = new WeeklyTrigger
                            {
                                StartBoundary = startAt,
                                WeeksInterval = (short)(weeklyDaysStep / 7),
                                Enabled = true
                            };
                            // Example: a step of 14 gives a trigger that fires every second week.
                            wt.Repetition.Interval = TimeSpan.FromDays(weeklyDaysStep);

                            td.Triggers.Add(wt);
                        }
                        #endregion

                        #region CoDzienETC
                        else
                        {
                            // Covers minutes, hours, days and any weekly step that is not a
                            // multiple of seven.
                            td.Triggers.Add(TriggerDzienny(startAt, interwal));
                        }
                        #endregion

                        // Ustalanie folderu do którego zapiszemy zadanie CRON
                        TaskFolder folder;
                        try
                        {
                            // The folder is created when the lookup returns null and also when it
                            // throws, so registration always has a folder to use.
                            folder = ts.GetFolder(folderName);

                            if (folder == null)
                                folder = ts.RootFolder.CreateFolder(folderName);
                        }
                        catch
                        {
                            folder = ts.RootFolder.CreateFolder(folderName);
                        }

                        // Sprawdzenie, czy jest więcej niż jedna akcja
                        if (_akcje.Count > 0)
                        {
                            // Przechodzenie przez każdą akcję i generowanie argumentów
                            foreach (var akcja in _akcje)
                            {
                                // One exec action per queued entry, each starting this executable.
                                // The path is wrapped in quotes so spaces in it survive, and the
                                // working directory is left empty.
                                td.Actions.Add(new ExecAction(string.Format("\"{0}\"", Application.ExecutablePath), akcja.Args, string.Empty));
                            }
                            // `parametry` is only read by the event log entry below. It is
                            // assigned only when actions were queued.
                            parametry = string.Join(" ", _akcje.Select(a => a.Args));
                        }
                        else
                        {
                            // With nothing queued, a single action carries the arguments that
                            // `GetArguments` builds from the current selection.
                            td.Actions.Add(new ExecAction(string.Format("\"{0}\"", Application.ExecutablePath), GetArguments(), string.Empty));
                        }

                        // Registers the task as "<shop> <task name>" with a password logon, using
                        // the Windows user and password typed into the form. A registration
                        // failure throws before the queue is cleared, so the queued actions remain
                        // for another attempt.
                        folder.RegisterTaskDefinition(string.Format("{0} {1}", ustawienieSklep, tBTaskName.Text), td, TaskCreation.Create, tBUserWindows.Text, tBUserPassword.Text, TaskLogonType.Password, null);

                        // The queue is cleared and the list control refreshed only after
                        // registration has succeeded.
                        _akcje.Clear();
                        OdswiezListeAkcji();
                    }
                    #endregion
                    MessageBox.Show(this, @"Zadanie zaplanowane pomyślnie!" + Environment.NewLine + @"Sprawdź zadanie w Harmonogramie zadań systemu Windows.", @"Sukces!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // This question is asked only after the task has been registered.
                    DialogResult dialogResult = MessageBox.Show(@"Czy otworzyć aplikacje?", @"Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        try
                        {
                            // Opens the Task Scheduler console. The three-second sleep that
                            // follows runs on the UI thread, so the form is unresponsive during
                            // it.
                            Process.Start("taskschd.msc");
                            System.Threading.Thread.Sleep(3000);
                            // `DefaultDesktopOnly` shows this message box on the default desktop
                            // instead of making it owned by this form.
                            MessageBox.Show("Uruchamianie wykonywania trwa, sprawdź czy zapisują się logi.", @"Sukces!",
                                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, false);
                        }
                        catch (Exception ex)
                        {
                            // A failure to open the console is reported but does not undo the
                            // registration; the form still logs and closes afterwards.
                            MessageBox.Show(@"Wywołano błąd podczas uruchamiania harmonogramu zadań: " + ex.Message, @"Uwaga",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // Logging is skipped when no event log object is set. The entry holds the task
                    // name and the joined queued arguments.
                    if (evLog != null)
                        evLog.WriteEntry(string.Format("{0} z args {1} {2}", string.Format("{0} {1}", ustawienieSklep, tBTaskName.Text), parametry, Environment.NewLine), bralaVik.Helpers.New.EventType.Task);

                    // Reached only after a successful registration. Validation and unit errors
                    // return earlier and keep the form open.
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Tworzenie zadania planowanego nie powiodło się\n" + ex.Message,
                    "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Produces the same task as text without registering it. The check below matches the one
        /// in the save handler, and a failure returns at once.
        /// </summary>
        private void butGeneruj_Click(object sender, EventArgs e)
        {
            try
            {
                if (_akcje.Count == 0 &&
                    !rBProducts.IsChecked &&
                    !rBOrders.IsChecked &&
                    !rBInvoiceOrReceipt.IsChecked &&
                    !rBProductParameters.IsChecked &&
                    !rBSendInvoicesFromSubiekt.IsChecked &&
                    !rBBackupDatabase.IsChecked &&
                    !rBAllegro.IsChecked &&
                    !rBSendWarehousesQuantity.IsChecked &&
                    !rBMarketplaceConfiguration.IsChecked &&
                    !rbSendParcels.IsChecked &&
                    !rBProductsImport.IsChecked &&
                    !rBCustomers.IsChecked)
                {
                    RadMessageBox.SetThemeName("Windows8");
                    RadMessageBox.Show("Wybierz co najmniej jeden rodzaj wywołania z wiersza polecenia", "Uwaga", MessageBoxButtons.OK, RadMessageIcon.Info);
                    return;
                }

                string exePath = Application.ExecutablePath;
                string cfgShopName = GetConfigShopName(SklepId);
                string taskName = string.Format("{0} {1}", cfgShopName, tBTaskName.Text);

                // Queued arguments are used as they are. The single fallback string from
                // `GetArguments` has trailing whitespace trimmed first.
                var argsList = _akcje.Count > 0
                    ? _akcje.Select(a => a.Args).ToList()
                    : new List<string> { GetArguments().TrimEnd() };

                // One PowerShell command per argument string, joined with newlines, so each queued
                // action gets its own line.
                string cmdLine = string.Join(Environment.NewLine,
                    argsList.Select(a => BuildPowerShellCommand(exePath, a)));

                // The XML is built once here. Both the copy button and the file save use this same
                // text.
                string xml = BuildTaskXml(taskName, exePath, argsList);

                // A plain WinForms dialog built in code. The `using` block disposes it when the
                // modal `ShowDialog` returns.
                using (var dlg = new Form())
                {
                    dlg.Text = "Dane do zadania CRON";
                    dlg.Size = new Size(900, 580);
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    dlg.MinimizeBox = false;

                    var tabs = new TabControl { Dock = DockStyle.Fill };

                    var tabPs = new TabPage("PowerShell");
                    var panelPs = new Panel { Dock = DockStyle.Fill };
                    // Read-only and monospaced so the command can be selected and copied but not
                    // edited in place.
                    var txtPs = new TextBox
                    {
                        Multiline = true,
                        ReadOnly = true,
                        Dock = DockStyle.Fill,
                        Text = cmdLine,
                        ScrollBars = ScrollBars.Both,
                        Font = new Font("Consolas", 9F)
                    };
                    var copyPanelPs = new Panel { Dock = DockStyle.Bottom, Height = 36 };
                    var btnCopyPs = new Button { Text = "Skopiuj do schowka", Width = 160, Left = 4, Top = 4 };
                    // The handler copies the text box contents and confirms with a message box
                    // owned by the dialog.
                    btnCopyPs.Click += (s, ev) =>
                    {
                        Clipboard.SetText(txtPs.Text);
                        MessageBox.Show(dlg, "Skopiowano polecenie PowerShell do schowka.", "OK",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    };
                    copyPanelPs.Controls.Add(btnCopyPs);
                    panelPs.Controls.Add(txtPs);
                    // The fill text box is added before the bottom panel. WinForms docks in
                    // reverse order of addition, so the button strip takes its space first and the
                    // text box fills the rest.
                    panelPs.Controls.Add(copyPanelPs);
                    tabPs.Controls.Add(panelPs);

                    var tabXml = new TabPage("XML");
                    var panelXml = new Panel { Dock = DockStyle.Fill };
                    var txtXml = new TextBox
                    {
                        Multiline = true,
                        ReadOnly = true,
                        Dock = DockStyle.Fill,
                        Text = xml,
                        ScrollBars = ScrollBars.Both,
                        Font = new Font("Consolas", 9F)
                    };
                    var copyPanelXml = new Panel { Dock = DockStyle.Bottom, Height = 36 };
                    var btnCopyXml = new Button { Text = "Skopiuj XML", Width = 120, Left = 4, Top = 4 };
                    btnCopyXml.Click += (s, ev) =>
                    {
                        Clipboard.SetText(txtXml.Text);
                        MessageBox.Show(dlg, "Skopiowano XML do schowka.", "OK",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    };
                    var btnSaveXml = new Button { Text = "Zapisz do pliku (WYMAGANY DLA WINDOWS SERVER PIERWSZE URUCHOMIENIE!)", Width = 180, Left = 130, Top = 4 };
                    // Saves the XML to a file chosen by the user, with the task name as the
                    // default file name. Cancelling the dialog writes nothing.
                    btnSaveXml.Click += (s, ev) =>
                    {
                        using (var sfd = new SaveFileDialog
                        {
                            Filter = "XML (*.xml)|*.xml",
                            FileName = taskName + ".xml"
                        })
                        {
                            if (sfd.ShowDialog(dlg) == DialogResult.OK)
                            {
                                // `Encoding.Unicode` writes the file as UTF-16 with a byte order
                                // mark.
                                System.IO.File.WriteAllText(sfd.FileName, xml, System.Text.Encoding.Unicode);
                                MessageBox.Show(dlg, "Zapisano jako " + sfd.FileName, "OK",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    };
                    copyPanelXml.Controls.Add(btnCopyXml);
                    copyPanelXml.Controls.Add(btnSaveXml);
                    panelXml.Controls.Add(txtXml);
                    panelXml.Controls.Add(copyPanelXml);
                    tabXml.Controls.Add(panelXml);

                    tabs.TabPages.Add(tabPs);
                    tabs.TabPages.Add(tabXml);

                    dlg.Controls.Add(tabs);
                    // Modal and owned by this form. Closing it returns to the scheduler form
                    // without changing any of its state.
                    dlg.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Błąd podczas generowania polecenia: " + ex.Message, "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The daily trigger that saving and the XML export both build: an interval under a day
        /// repeats within each day, a longer one fires every whole number of days.
        /// </summary>
        private static DailyTrigger TriggerDzienny(DateTime startAt, TimeSpan interwal)
        {
            // Example: 30 minutes gives `DaysInterval` 1 with a 30-minute repetition lasting one
            // day. 3 days gives `DaysInterval` 3 with no repetition. 36 hours gives 1.5 days,
            // which the cast truncates to 1.
            return new DailyTrigger
            {
                StartBoundary = startAt,
                ExecutionTimeLimit = interwal,
                DaysInterval = interwal >= TimeSpan.FromDays(1) ? (short)interwal.TotalDays : (short)1,
                Repetition = interwal < TimeSpan.FromDays(1)
                    ? new RepetitionPattern(interwal, TimeSpan.FromDays(1), false)
                    : new RepetitionPattern(TimeSpan.Zero, TimeSpan.Zero, false)
            };
        }

        /// <summary>
        /// Builds a task definition in memory from the current form values and returns its XML.
        /// Nothing is registered. Unlike saving, it checks for no empty unit, has no branch for
        /// whole-week steps, and sets an interactive logon for the current user instead of a
        /// password.
        /// </summary>
        private string BuildTaskXml(string taskName, string exePath, List<string> argsList)
        {
            using (TaskService ts = new TaskService())
            {
                TaskDefinition td = ts.NewTask();
                td.RegistrationInfo.Description = !string.IsNullOrWhiteSpace(tBTaskDescription.Text)
                    ? tBTaskDescription.Text
                    : "Zadania cykliczne dla subiekt2sklep";
                td.RegistrationInfo.Source = soft;
                td.RegistrationInfo.Author = soft;
                td.RegistrationInfo.Date = DateTime.Now;

                td.Settings.Enabled = true;
                td.Settings.RestartCount = 3;
                td.Settings.RestartInterval = TimeSpan.FromMinutes(1);

                // Defaults used when the additional settings are off; the default case of the
                // switch also restores the two-hour interval.
                TimeSpan interwal = TimeSpan.FromHours(2);
                DateTime startAt = DateTime.Now;

                if (cBAddTaskSchedulerAdditionalSettings.Checked)
                {
                    double value = 0;
                    decimal tempValue = nUTimeValue.Value;
                    double.TryParse(tempValue.ToString(), out value);

                    DateTime time = dateTimePickerTimeOnly.Value;
                    DateTime.TryParse(time.ToString(), out startAt);

                    string unitTxt = cBTimeUnit.Text;
                    // Paired cases share one interval rule. The weekly-step unit is treated as
                    // plain days here and goes through the daily trigger.
                    switch (unitTxt)
                    {
                        case "minuty":
                            interwal = TimeSpan.FromMinutes(value);
                            break;
                        case "godziny":
                        case "co h dni tygodnia":
                            interwal = TimeSpan.FromHours(value);
                            break;
                        case "dni":
                        case "co X dni tygodnia":
                            interwal = TimeSpan.FromDays(value);
                            break;
                        default:
                            interwal = TimeSpan.FromHours(2);
                            break;
                    }
                }
                // As when saving, the run time limit is set equal to the repeat interval.
                td.Settings.ExecutionTimeLimit = interwal;

                // Dodawanie triggerów w zależności od wybranego typu zadania
                if (cBBackupDatabase.Checked)
                {
                    // Backup tasks get the same Monday-only weekly trigger as when saving,
                    // ignoring the chosen interval.
                    WeeklyTrigger wt = new WeeklyTrigger
                    {
                        StartBoundary = startAt,
                        ExecutionTimeLimit = interwal,
                        DaysOfWeek = DaysOfTheWeek.Monday
                    };
                    td.Triggers.Add(wt);
                }
                else
                {
                    td.Triggers.Add(TriggerDzienny(startAt, interwal));
                }

                // Tworzenie wielu akcji
                foreach (var args in argsList)
                {
                    // The executable path is quoted for each action, matching the actions
                    // registered by the save handler.
                    td.Actions.Add(new ExecAction(string.Format("\"{0}\"", exePath), args, string.Empty));
                }

                // An interactive token means the task runs only while the current user is logged
                // on, and the XML needs no stored password.
                td.Principal.LogonType = TaskLogonType.InteractiveToken;
                td.Principal.UserId = WindowsIdentity.GetCurrent().Name;

                // The definition is serialized to XML text before the `using` block disposes the
                // `TaskService`.
                return td.XmlText;
            }
        }


        /// <summary>
        /// Selecting the orders option leaves only the orders group box enabled and thickens its
        /// border in green. Clearing it re-enables every group box and restores a one-pixel border
        /// with the default color.
        /// </summary>
        private void rBOrders_CheckedChanged(object sender, EventArgs e)
        {
            if (rBOrders.IsChecked)
            {

                // Włączamy tylko "Zamówienia"
                gBOrdersConfig.Enabled = true;
                //pozostałe GroupBoxy ustawiamy na wyłączone
                List<RadGroupBox> list = new List<RadGroupBox>();
                // Group boxes are matched by their control `Name`, so renaming the orders group
                // box would include it in the disabled list.
                list.AddRange(xGroupBoxList
                    .Where(x => x.Name != "gBOrdersConfig")
                    .ToList());
                SetGroupBoxProperties(list, false);

                //pozostałe RadCheckBoxy ustawiamy na wyłączone i odznaczone
                List<Control> CheckBoxList = new List<Control>();
                // Every control in the list except `cBBackupDatabase` is passed on, again matched
                // by `Name`.
                CheckBoxList.AddRange(xControlList
                    .Where(x => x.Name != "cBBackupDatabase")
                    .ToList());
                SetCheckboxProperties(CheckBoxList);

                // Relies on the second child of the group box content being a `BorderPrimitive`;
                // any other element at that index makes the cast throw.
                BorderPrimitive border = (BorderPrimitive)gBOrdersConfig.GroupBoxElement.Content.Children[1];

                // Ustawiamy właściwości obramowania
                border.Width = 4;  // Grubość obramowania
                border.BoxStyle = BorderBoxStyle.OuterInnerBorders; // Obramowanie zewnętrzne i wewnętrzne
                border.GradientStyle = GradientStyles.Solid; // Używamy koloru, nie gradientu
                border.ForeColor = Color.Green; // Ustawiamy kolor zielony
            }
            else
            {
                // All group boxes, the orders one included, are enabled again here. The check
                // boxes changed in the other branch are not restored.
                SetGroupBoxProperties(xGroupBoxList, true);

                BorderPrimitive border = (BorderPrimitive)gBOrdersConfig.GroupBoxElement.Content.Children[1];

                // Ustawiamy właściwości obramowania
                border.Width = 1;  // Grubość obramowania
                border.BoxStyle = BorderBoxStyle.FourBorders; // Cztery oddzielne linie
                border.GradientStyle = GradientStyles.Solid; // Używamy koloru, nie gradientu
                border.ForeColor = Color.Empty; // Przywracamy kolor domyślny
            }
        }
    }
}
