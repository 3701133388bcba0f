/*
 * Loads the timing rows recorded for one session and shows them in a read-only grid without
 * blocking the UI. Load puts a spinner over the grid and starts the background worker. The
 * worker's DoWork fills lDebug or errMsg, and its completion handler binds lDebug, reports errMsg
 * and stops the spinner. Both fields are written on the worker thread and read only after it
 * completes, so that completion is how the results pass back to the UI thread.
 */
using bralaVik.web;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    /// <summary>
    /// Shows one session's step timings. SessionId must be set before the form loads, because Load
    /// starts the query.
    /// </summary>
    public class rapTime_cs : RadForm
    {
        /// <summary>
        /// Bound as the grid's DataSource; DoWork replaces the whole list rather than adding to it.
        /// </summary>
        public List<TimeDebug> lDebug;
        private int sessionId;
        /// <summary>
        /// An empty value means no error; it is set only in the catch block.
        /// </summary>
        private string errMsg;
        private global::System.ComponentModel.IContainer components;
        private global::Telerik.WinControls.UI.RadGridView dGVrap;
        private global::Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private global::Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private global::Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private global::System.ComponentModel.BackgroundWorker bwLoad;
        private global::Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private global::Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        public int SessionId
        {
            get
            {
                return sessionId;
            }
            set
            {
                sessionId = value;
            }
        }
        public rapTime_cs()
        {
            // The grid gets an empty list rather than null when loading fails or is skipped.
            this.lDebug = new List<TimeDebug>();
            this.errMsg = string.Empty;
            this.InitializeComponent();
        }
        private void rapTime_cs_Load(object sender, EventArgs e)
        {
            // The waiting bar is a child control of the grid, so associating it places the spinner
            // over the grid while the query runs.
            this.radWaitingBar1.AssociatedControl = this.dGVrap;
            this.radWaitingBar1.StartWaiting();
            this.bwLoad.RunWorkerAsync();
        }
        /// <summary>
        /// Runs on the worker thread. A SessionId of zero or less skips the query, leaving lDebug
        /// as the constructor's empty list.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (this.SessionId > 0)
                {
                    // ToList runs inside the using block so the query executes before ralrotro2 is
                    // disposed; deferring it would query a disposed object.
                    using (ralrotro ralrotro2 = new ralrotro(Form1.GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-901068634 ^ -901066448), 0)))
                    {
                        // Time and Total are converted to double to match the DataType of the two
                        // decimal grid columns.
                        this.lDebug = (from x in ralrotro2.SessionsTime
                                       where x.SessionId == this.SessionId
                                       select new TimeDebug
                                       {
                                           Description = x.Description,
                                           Time = (double)x.Time,
                                           Total = (double)x.Total
                                       }).ToList<TimeDebug>();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is stored as text instead of being rethrown, so the completion
                // handler still binds the grid and stops the spinner.
                this.errMsg = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-790160264 ^ -789585188) + ex.Message;
            }
        }
        /// <summary>
        /// Runs back on the UI thread, so the grid and message box can be used here.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This is bound even after a failure or a skipped query, so the grid shows zero rows
            // rather than stale data.
            this.dGVrap.DataSource = this.lDebug;
            if (!string.IsNullOrEmpty(this.errMsg))
            {
                MessageBox.Show(this.errMsg);
            }
            // MessageBox.Show is modal, so on error the spinner keeps running until the user
            // closes the message.
            this.radWaitingBar1.StopWaiting();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets up a grid with one text column (350 wide) and two double-typed decimal columns (125
        /// each), with editing and grouping off and filtering on. It then attaches the worker and
        /// Load handlers, so the constructor must call it before the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            global::Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn = new global::Telerik.WinControls.UI.GridViewTextBoxColumn();
            global::Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn = new global::Telerik.WinControls.UI.GridViewDecimalColumn();
            global::Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new global::Telerik.WinControls.UI.GridViewDecimalColumn();
            global::Telerik.WinControls.UI.TableViewDefinition tableViewDefinition = new global::Telerik.WinControls.UI.TableViewDefinition();
            global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(rapTime_cs));
            this.dGVrap = new global::Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new global::Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new global::Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.windows8Theme1 = new global::Telerik.WinControls.Themes.Windows8Theme();
            this.bwLoad = new global::System.ComponentModel.BackgroundWorker();
            this.windows11Theme1 = new global::Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new global::Telerik.WinControls.Themes.Windows11DarkTheme();
            ((global::System.ComponentModel.ISupportInitialize)this.dGVrap).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dGVrap.MasterTemplate).BeginInit();
            this.dGVrap.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.radWaitingBar1).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            this.dGVrap.AutoScroll = true;
            this.dGVrap.Controls.Add(this.radWaitingBar1);
            this.dGVrap.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.dGVrap.EnableGestures = false;
            this.dGVrap.Font = new global::System.Drawing.Font(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-3362705 ^ -3323001), 10.2f);
            this.dGVrap.Location = new global::System.Drawing.Point(0, 0);
            this.dGVrap.Margin = new global::System.Windows.Forms.Padding(4);
            this.dGVrap.MasterTemplate.AllowAddNewRow = false;
            this.dGVrap.MasterTemplate.AllowCellContextMenu = false;
            this.dGVrap.MasterTemplate.AllowColumnChooser = false;
            this.dGVrap.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVrap.MasterTemplate.AllowDeleteRow = false;
            this.dGVrap.MasterTemplate.AllowDragToGroup = false;
            this.dGVrap.MasterTemplate.AllowEditRow = false;
            gridViewTextBoxColumn.FieldName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(589082374 ^ -861085241 ^ -273118311);
            gridViewTextBoxColumn.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(938135383)) ^ -938009771);
            gridViewTextBoxColumn.MinWidth = 350;
            gridViewTextBoxColumn.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-979295373 ^ -978721237);
            gridViewTextBoxColumn.Width = 350;
            gridViewDecimalColumn.DataType = typeof(double);
            gridViewDecimalColumn.FieldName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2033471087 ^ 2034058725);
            gridViewDecimalColumn.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1144847149 + -198773978) ^ -1344209809);
            gridViewDecimalColumn.MinWidth = 125;
            gridViewDecimalColumn.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2033471087 ^ 2034058725);
            gridViewDecimalColumn.Width = 125;
            gridViewDecimalColumn2.DataType = typeof(double);
            gridViewDecimalColumn2.FieldName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1447004192);
            gridViewDecimalColumn2.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1328130414 ^ 1327597462);
            gridViewDecimalColumn2.MinWidth = 125;
            gridViewDecimalColumn2.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1654867668 + -390412508) ^ -2045425424);
            gridViewDecimalColumn2.Width = 125;
            this.dGVrap.MasterTemplate.Columns.Add(gridViewTextBoxColumn);
            this.dGVrap.MasterTemplate.Columns.Add(gridViewDecimalColumn);
            this.dGVrap.MasterTemplate.Columns.Add(gridViewDecimalColumn2);
            this.dGVrap.MasterTemplate.EnableFiltering = true;
            this.dGVrap.MasterTemplate.EnableGrouping = false;
            this.dGVrap.MasterTemplate.ViewDefinition = tableViewDefinition;
            this.dGVrap.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1461349054)) ^ 1461213048);
            this.dGVrap.ReadOnly = true;
            this.dGVrap.ShowGroupPanel = false;
            this.dGVrap.Size = new global::System.Drawing.Size(857, 590);
            this.dGVrap.TabIndex = 1;
            this.dGVrap.ThemeName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2062675021 ^ 2062678587);
            this.radWaitingBar1.Location = new global::System.Drawing.Point(261, 103);
            this.radWaitingBar1.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-995487063 ^ -995420849);
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new global::System.Drawing.Size(301, 94);
            this.radWaitingBar1.TabIndex = 12;
            this.radWaitingBar1.ThemeName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-581087143 ^ -581089745);
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new global::System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = global::Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = global::System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-265719740 ^ -265590356);
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            this.bwLoad.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(857, 590);
            this.Controls.Add(this.dGVrap);
            this.Icon = (Icon)componentResourceManager.GetObject(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1654867668 + -390412508) ^ -2045274530));
            this.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1007504707 ^ 1006913269);
            this.Text = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1032414217);
            base.ThemeName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(199059569 << 1 ^ 398116500);
            base.Load += new global::System.EventHandler(this.rapTime_cs_Load);
            ((global::System.ComponentModel.ISupportInitialize)this.dGVrap.MasterTemplate).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dGVrap).EndInit();
            this.dGVrap.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.radWaitingBar1).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }
    }
}
