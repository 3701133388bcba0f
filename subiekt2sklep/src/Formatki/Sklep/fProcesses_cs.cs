/*
 * Shows the process records stored in the ralrotro database for one setting id and lets the user
 * remove records whose process has stopped. On load, and on F5, a background worker waits briefly
 * and reads the records whose Setting equals IdUstawienia. It bulk-deletes those recorded for this
 * machine whose Id matches no running process with the current executable's name, then reads the
 * list again. The completion handler then binds that list to the grid or shows errMsg, so these
 * two fields carry the result from the worker thread to the UI thread. A row removed in the grid
 * is deleted from the database only when it belongs to this machine and its process is not
 * running; any other removal is cancelled with an error on the row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using bralaVik.Helpers;
using subiekt2sklep.Formatki.Subiekt;
using subiekt2sklep.model;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    public class fProcesses_cs : RadForm
    {
        /// <summary>
        /// Filters records by their Setting column; the Load handler starts the worker at once, so
        /// it must be set before the form is shown or the value 0 is used.
        /// </summary>
        private int idUstawienia = 0;
        public int IdUstawienia { get => idUstawienia; set => idUstawienia = value; }
        /// <summary>
        /// Written by the worker thread and read by the completion handler, which runs only after
        /// DoWork has finished.
        /// </summary>
        private List<process> lProcesses = new List<process>();
        /// <summary>
        /// Empty string means the last load succeeded; the completion handler binds the grid only
        /// in that case.
        /// </summary>
        private string errMsg = string.Empty;
        private EventLogHelper eventLogHelper = null;
        /// <summary>
        /// Optional; when null, load errors are only shown in a message box and not logged.
        /// </summary>
        public EventLogHelper evLog { get => eventLogHelper; set => eventLogHelper = value; }
        private IContainer components;
        private Windows8Theme windows8Theme1;
        private RadWaitingBar radWaitingBar1;
        private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private RadGridView dGVProcesses;
        private BackgroundWorker bWload;
        private Windows11DarkTheme windows11DarkTheme1;
        private Windows11Theme windows11Theme1;

        public fProcesses_cs()
        {
            InitializeComponent();
        }

        #region Load

        private void fProcesses_cs_Load(object sender, EventArgs e)
        {
            radWaitingBar1.AssociatedControl = dGVProcesses;
            radWaitingBar1.StartWaiting();
            // The worker is idle at this point, so RunWorkerAsync cannot fail for being busy.
            bWload.RunWorkerAsync();
        }

        #endregion Load

        #region Background

        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                errMsg = string.Empty;
                Thread.Sleep(1500);
                // A new context is created for each load and disposed when it ends.
                using (ralrotro ctx = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD), 0))
                {
                    lProcesses = ctx.Processes.Where(p => p.Setting == IdUstawienia).ToList();

                    // Running processes are matched by the current executable's name, and their
                    // operating-system ids are compared with the records' Id values.
                    List<Process> lProcesOnPC = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).ToList();
                    List<process> lProcesToRemove = new List<process>();

                    // A record is stale only when no matching process has its Id and its HostName
                    // equals this machine's name. Example: on host A with process 300 running,
                    // {100, A} is removed while {300, A} and {200, B} stay.
                    foreach (process item in lProcesses)
                    {
                        if (lProcesOnPC.Where(p => p.Id == item.Id).FirstOrDefault() == null)
                        {
                            if (item.HostName == Environment.MachineName)
                            {
                                lProcesToRemove.Add(item);
                            }
                        }
                    }

                    if (lProcesToRemove.Count > 0)
                    {
                        ctx.BulkDelete(lProcesToRemove);
                    }
                    // The list is read again after the delete so the grid shows what remains in
                    // the database.
                    lProcesses = ctx.Processes.Where(p => p.Setting == IdUstawienia).ToList();
                }
            }
            catch (Exception exc)
            {
                // errMsg is reset at the start of each load, so a later successful F5 refresh
                // rebinds the grid instead of showing the error box again.
                errMsg = "Wystąpił błąd podczas wczytywania danych." + Environment.NewLine + exc.Message;
                if (evLog != null)
                {
                    evLog.WriteEntry(errMsg, EventLogEntryType.Error);
                }
            }
        }

        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This handler runs on the UI thread, so the grid and the waiting bar can be updated
            // here.
            if (errMsg == string.Empty)
            {
                dGVProcesses.DataSource = lProcesses;
            }
            else
            {
                MessageBox.Show(errMsg, "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            radWaitingBar1.StopWaiting();
        }

        #endregion Background

        #region grid

        private void dGVProcesses_Copying(object sender, GridViewClipboardEventArgs e)
        {
            // Cancelling the default copy means only the current cell's text reaches the
            // clipboard; a null value leaves the clipboard unchanged.
            e.Cancel = true;
            if (dGVProcesses.CurrentCell.Value != null)
            {
                e.DataObject.SetData(DataFormats.Text, false, dGVProcesses.CurrentCell.Value.ToString());
                Clipboard.SetDataObject(e.DataObject);
            }
        }

        private void dGVProcesses_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // Without this check, pressing F5 during a load would call RunWorkerAsync on a
                // busy worker, which throws.
                if (!bWload.IsBusy)
                {
                    radWaitingBar1.Text = "Trwa odświeżanie danych...";
                    radWaitingBar1.StartWaiting();
                    bWload.RunWorkerAsync();
                }
            }
        }

        private void dGVProcesses_CellClick(object sender, GridViewCellEventArgs e)
        {
            // Rows with a negative index are skipped, so only data rows open the dialog.
            if (e.Row.Index > -1)
            {
                if (e.Column.Name == "Info")
                {
                    new s_errorOpis("Informacje")
                    {
                        // Convert.ToString turns a null cell into an empty string.
                        ErrMsg = Convert.ToString(dGVProcesses.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
                    }.ShowDialog();
                }
            }
        }

        #endregion grid

        private void dGVProcesses_RowsChanging(object sender, GridViewCollectionChangingEventArgs e)
        {
            // Only Remove actions are handled, and the checks use the first item of NewItems.
            if (e.NewItems != null && e.NewItems.Count > 0 && e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
            {
                GridViewDataRowInfo row = e.NewItems[0] as GridViewDataRowInfo;
                try
                {
                    // A null Id becomes 0; any non-null value is cast directly to int.
                    int id = row.Cells["Id"].Value == null ? 0 : (int)row.Cells["Id"].Value;
                    string hostName = row.Cells["HostName"].Value == null ? string.Empty : row.Cells["HostName"].Value.ToString();
                    bool istnieje = false;
                    foreach (Process item in Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).ToList())
                    {
                        if (item.Id == id)
                        {
                            istnieje = true;
                            break;
                        }
                    }
                    // The host test comes first, so a row from another computer is refused whether
                    // or not its process is running.
                    if (Environment.MachineName == hostName)
                    {
                        if (!istnieje)
                        {
                            row.ErrorText = string.Empty;
                            using (ralrotro ctx = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD), 0))
                            {
                                List<process> lProcesToRemove = new List<process>();
                                // The Setting filter keeps records with the same Id under another
                                // setting from being deleted.
                                lProcesToRemove = ctx.Processes.Where(p => p.Id == id && p.Setting == IdUstawienia).ToList();
                                ctx.BulkDelete(lProcesToRemove);
                            }
                        }
                        else
                        {
                            row.ErrorText = "Uwaga! Nie możesz usunąć działającego procesu.";
                            // Cancelling the change keeps the row in the grid, and the error text
                            // tells the user why.
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        row.ErrorText = "Uwaga! Nie możesz usunąć działającego procesu na innym komputerze.";
                        e.Cancel = true;
                    }
                }
                catch (Exception exc)
                {
                    // Any failure, such as a database error, cancels the removal, so the grid
                    // keeps the row and shows the message on it.
                    row.ErrorText = "Wystąpił błąd podczas usuwania wiersza: " + exc.Message;
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition4 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fProcesses_cs));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.dGVProcesses = new Telerik.WinControls.UI.RadGridView();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVProcesses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVProcesses.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(201, 88);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(301, 94);
            this.radWaitingBar1.TabIndex = 8;
            this.radWaitingBar1.ThemeName = "Windows11Dark";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // dGVProcesses
            // 
            this.dGVProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVProcesses.Location = new System.Drawing.Point(0, 0);
            this.dGVProcesses.Margin = new System.Windows.Forms.Padding(4);
            // 
            // dGVProcesses
            // 
            this.dGVProcesses.MasterTemplate.AllowAddNewRow = false;
            this.dGVProcesses.MasterTemplate.AllowCellContextMenu = false;
            this.dGVProcesses.MasterTemplate.AllowColumnChooser = false;
            this.dGVProcesses.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVProcesses.MasterTemplate.AllowColumnReorder = false;
            this.dGVProcesses.MasterTemplate.AllowDragToGroup = false;
            this.dGVProcesses.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dGVProcesses.MasterTemplate.AutoSizeColumnsMode = ((Telerik.WinControls.UI.GridViewAutoSizeColumnsMode)(GridViewAutoSizeColumnsMode.Fill));
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.MaxWidth = 80;
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 80;
            gridViewDateTimeColumn2.FieldName = "StartDate";
            gridViewDateTimeColumn2.HeaderText = "Data";
            gridViewDateTimeColumn2.MaxWidth = 125;
            gridViewDateTimeColumn2.MinWidth = 125;
            gridViewDateTimeColumn2.Name = "StartDate";
            gridViewDateTimeColumn2.ReadOnly = true;
            gridViewDateTimeColumn2.Width = 125;
            gridViewTextBoxColumn3.FieldName = "HostName";
            gridViewTextBoxColumn3.HeaderText = "Host";
            gridViewTextBoxColumn3.MinWidth = 125;
            gridViewTextBoxColumn3.Name = "HostName";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 175;
            gridViewTextBoxColumn4.FieldName = "Info";
            gridViewTextBoxColumn4.HeaderText = "Informacje";
            gridViewTextBoxColumn4.MinWidth = 500;
            gridViewTextBoxColumn4.Name = "Info";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 501;
            this.dGVProcesses.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dGVProcesses.MasterTemplate.Columns.Add(gridViewDateTimeColumn2);
            this.dGVProcesses.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dGVProcesses.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dGVProcesses.MasterTemplate.EnableFiltering = true;
            this.dGVProcesses.MasterTemplate.EnableGrouping = false;
            this.dGVProcesses.MasterTemplate.ViewDefinition = tableViewDefinition4;
            this.dGVProcesses.Name = "dGVProcesses";
            this.dGVProcesses.ShowGroupPanel = false;
            this.dGVProcesses.Size = new System.Drawing.Size(899, 394);
            this.dGVProcesses.TabIndex = 9;
            this.dGVProcesses.ThemeName = "Windows11";
            this.dGVProcesses.RowsChanging += new Telerik.WinControls.UI.GridViewCollectionChangingEventHandler(this.dGVProcesses_RowsChanging);
            this.dGVProcesses.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dGVProcesses_CellClick);
            this.dGVProcesses.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dGVProcesses_Copying);
            this.dGVProcesses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVProcesses_KeyDown);
            // 
            // bWload
            // 
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // fProcesses_cs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(899, 394);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.dGVProcesses);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fProcesses";
            this.Text = "Procesy";
            this.ThemeName = "Windows11Dark";
            this.Load += new System.EventHandler(this.fProcesses_cs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVProcesses.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVProcesses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
