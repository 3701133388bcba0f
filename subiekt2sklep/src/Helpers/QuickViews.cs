/*
 * Shows a modal Telerik window listing terminal installation messages that are fetched from a
 * server and bound to a read-only grid. One local load routine serves three triggers (a delayed
 * first load after the window appears, the F5 key and the Refresh button), and the Clear button
 * reuses it after deleting the history. Every request shares one cancellation token that is
 * cancelled when the window closes, so pending calls end quietly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using static subiekt2sklep.Helpers.VersionClient;

namespace subiekt2sklep.Helpers
{
    public static class QuickViews
    {
        /// <summary>
        /// Blocks until the user closes the dialog, then disposes the form and the token source.
        /// qtyConnections appears only in the title text.
        /// </summary>
        public static void ShowLogInMessages(IWin32Window owner, string baseUrl, string qtyConnections, Icon windowIcon)
        {
            // UI
            var form = new RadForm
            {
                Text = "Komunikaty instalacji terminali  /  " + qtyConnections,
                StartPosition = FormStartPosition.CenterParent,
                Size = new Size(1000, 560),
                MinimizeBox = false,
                MaximizeBox = true,
                KeyPreview = true // pozwala swobodnie działać na formie z KeyDown przy obsłudze skrótów
            };
            form.Icon = windowIcon;

            var grid = new RadGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AutoGenerateColumns = false,
                AllowAddNewRow = false,
                ShowGroupPanel = false
            };
            grid.MasterTemplate.EnableGrouping = false;
            grid.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            grid.AutoSizeRows = true;
            // Together with AutoSizeRows, wrapping lets long message texts grow the row height
            // instead of being cut off.
            grid.TableElement.TextWrap = true;

            // Each column binds by FieldName to a property of the bound items, so the grid shows
            // SessionId, Type, AddDate, Message and MemoryUsageMiB.
            grid.Columns.Add(new GridViewTextBoxColumn { Name = "InsertUser", FieldName = "SessionId", HeaderText = "InsertUser", Width = 180 });
            grid.Columns.Add(new GridViewTextBoxColumn { Name = "WarningLevel", FieldName = "Type", HeaderText = "Poziom", Width = 120 });
            grid.Columns.Add(new GridViewDateTimeColumn { Name = "InsertDateTime", FieldName = "AddDate", HeaderText = "Data", Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm:ss", Width = 200 });
            grid.Columns.Add(new GridViewTextBoxColumn { Name = "MsgForDev", FieldName = "Message", HeaderText = "Wiadomość", Width = 480, WrapText = true });
            // The format keeps at most one decimal digit, e.g. 12.34 is shown as 12.3 and 5 as 5.
            grid.Columns.Add(new GridViewDecimalColumn { Name = "Db", FieldName = "MemoryUsageMiB", HeaderText = "DB", Width = 120, FormatString = "{0:0.#}", WrapText = false, TextAlignment = ContentAlignment.MiddleRight });

            var panel = new RadPanel { Dock = DockStyle.Top, Height = 36 };
            var lbl = new RadLabel { Dock = DockStyle.Left, Text = " Ostatnie 7 dni / 2000 najnowszych", Padding = new Padding(8, 8, 0, 0), AutoSize = true };
            var btnClear = new RadButton { Text = "Wyczyść historię", Dock = DockStyle.Right, Width = 110 };
            var btnRefresh = new RadButton { Text = "Odśwież (F5)", Dock = DockStyle.Right, Width = 120 };

            panel.Controls.Add(btnRefresh);
            panel.Controls.Add(btnClear);
            panel.Controls.Add(lbl);

            // The grid is added before the panel, so the panel is docked to the top first and the
            // grid fills the space left below it.
            form.Controls.Add(grid);
            form.Controls.Add(panel);

            var cts = new CancellationTokenSource();
            // Cancelling here makes any API call still awaiting end with
            // OperationCanceledException, which both handlers ignore.
            form.FormClosing += (s, e) => { if (!cts.IsCancellationRequested) cts.Cancel(); };

            // Skrót klawiaturowy F5 => Odśwież
            form.KeyDown += async (s, e) =>
            {
                if (e.KeyCode == Keys.F5)
                {
                    // KeyPreview lets the form see F5 before the focused grid does, and marking it
                    // handled keeps the key from going further.
                    e.Handled = true;
                    await LoadAsync();
                }
            };

            // Actions
            btnRefresh.Click += async (s, e) => await LoadAsync();

            btnClear.Click += async (s, e) =>
            {
                if (RadMessageBox.Show(form, "Czy na pewno usunąć całą historię (CLEAR_LOG_IN_MESSAGE) w bazie?", "Potwierdzenie", MessageBoxButtons.YesNo, RadMessageIcon.Question) != DialogResult.Yes)
                    return;

                // Both buttons stay disabled for the whole clear, so no second request can start.
                // LoadAsync re-enables Refresh in its own finally, and this handler's finally then
                // re-enables both.
                btnRefresh.Enabled = btnClear.Enabled = false;
                form.Cursor = Cursors.WaitCursor;
                try
                {
                    // ConfigureAwait(true) resumes on the UI thread, which the following grid and
                    // button updates require.
                    await LogInMessagesApi.ClearLogsAsync(baseUrl, cts.Token).ConfigureAwait(true);
                    await LoadAsync(); // odśwież po czyszczeniu
                }
                catch (OperationCanceledException) { /* formularz zamknięty */ }
                catch (Exception ex)
                {
                    RadMessageBox.Show(form, ex.Message, "Błąd", MessageBoxButtons.OK);
                }
                finally
                {
                    form.Cursor = Cursors.Default;
                    btnRefresh.Enabled = btnClear.Enabled = true;
                }
            };

            // Initial load
            // W metodzie formularza, która buduje okno
            form.Shown += async (s, e) =>
            {
                //trochę doków ponieważ inatalacja wysyła od razu info code 10 podające ilość terminali
                //plus ten kod 10 ma aktualne info o ilości terminali akurat na oknie z historii informacji
                //i jak by uruchomić bez tego opóźnienia to okno ma podaną chwilową wartość
                await Task.Delay(1500);
                // The user may close the window during the delay, so the load is skipped if the
                // form is gone or cancellation was requested.
                if (form.IsDisposed || cts.IsCancellationRequested) return;
                await LoadAsync();
            };

            // Dialog
            form.ShowDialog(owner);
            form.Dispose();
            cts.Dispose();

            // Local function
            async Task LoadAsync()
            {
                try
                {
                    btnRefresh.Enabled = false;
                    form.Cursor = Cursors.WaitCursor;

                    var list = await LogInMessagesApi.GetLogInMessagesAsync(baseUrl, cts.Token).ConfigureAwait(true);

                    grid.BeginUpdate();
                    // A null result is bound as an empty list, so the grid is cleared rather than
                    // left showing old rows.
                    grid.DataSource = list ?? new List<LogInMessage>();
                    grid.EndUpdate();

                    try { grid.MasterTemplate.Refresh(); } catch { }
                    try { grid.Refresh(); } catch { }

                    // The title is rebuilt with the grid's row count, e.g. qtyConnections "3" and
                    // 12 rows give "Komunikaty instalacji terminali  /  3 stanowisk  /  12
                    // rekordów".
                    form.Text = $"Komunikaty instalacji terminali  /  {qtyConnections} stanowisk  /  {grid.RowCount} rekordów";
                }
                catch (OperationCanceledException)
                {
                    // formularz zamknięty w trakcie
                }
                catch (Exception ex)
                {
                    MessageBox.Show(form, ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Runs on success, error and cancellation alike, so the wait cursor never
                    // stays after a failed load.
                    form.Cursor = Cursors.Default;
                    btnRefresh.Enabled = true;
                }
            }
        }

        public static void ShowLogInMessages(IWin32Window owner, IEnumerable<LogInMessage> data, string qtyConnections, Icon windowIcon)
        {
            ShowLogInMessages(owner, "emoMON", qtyConnections, windowIcon);
        }
    }
}
