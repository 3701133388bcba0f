/*
 * Shows the sessions of the configuration in IdUstawienia in a grid, loading them on a
 * BackgroundWorker while a waiting bar covers the grid. Both the form's Load event and F8 start
 * the same worker, and F8 first sets deleteRocords so the worker deletes the configuration's
 * sessions before reading them again. DoWork fills lSesions off the UI thread, and
 * RunWorkerCompleted binds that list to the grid and stops the waiting bar. A cell click opens
 * either a dialog with the clicked cell's text or a timing report for the row's session.
 */
using SG9KiyIbtdgGDf12qr;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using subiekt2sklep.model;
using subiekt2sklep.Formatki.Subiekt;

namespace subiekt2sklep.Formatki.Sklep
{
	/// <summary>
	/// Lists the sessions of one configuration that have timing records. A click opens a session's
	/// error text or timing report, and F8 deletes all of the configuration's sessions and reloads.
	/// </summary>
	public class fSession_cs : RadForm
	{
		private int idUstawienia;

		/// <summary>
		/// The load query filters on this value, so set it before the form loads; an id with no
		/// sessions leaves the grid empty.
		/// </summary>
		public int IdUstawienia
		{
			get
			{
				return this.idUstawienia;
			}
			set
			{
				this.idUstawienia = value;
			}
		}

		public fSession_cs()
		{
			j3AmrhgkCleVTGdEwA.TKW1L3mlUyvXmg29jA.NMHuE2wgS();
			this.lSesions = new List<model.session>();
			this.errMsg = string.Empty;
			this.InitializeComponent();
		}

		private void fSession_cs_Load(object sender, EventArgs e)
		{
			// Ties the waiting bar to the grid, so it shows over the grid while the first load
			// runs.
			this.radWaitingBar1.AssociatedControl = this.dGVSessions;
			this.radWaitingBar1.StartWaiting();
			this.bwLoad.RunWorkerAsync();
		}

		private void dGVProcesses_CellClick(object sender, GridViewCellEventArgs e)
		{
			// A negative row index means the click was not on a data row.
			if (e.Row.Index > -1)
			{
				// One column opens a dialog with its cell text; a click in any other column opens
				// the timing report.
				if (e.Column.Name == z2jc63fLkugS1X8Q9N.tE1kD1vbB(1707421300 ^ 1707988148))
				{
					new s_errorOpis(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1659222003 ^ -1659718005))
					{
						ErrMsg = Convert.ToString(this.dGVSessions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
					}.ShowDialog();
				}
				else if (!this.bwLoad.IsBusy)
				{
					fSession_cs.SessionIdFilter filter = new fSession_cs.SessionIdFilter();
					// The id comes from the grid's integer column and is matched against lSesions,
					// the same list bound to the grid.
					filter.Id = (int)e.Row.Cells[z2jc63fLkugS1X8Q9N.tE1kD1vbB(295008399 ^ 295004991)].Value;
					model.session s = this.lSesions.Where(filter.Matches).FirstOrDefault<model.session>();
					new rapTime_cs
					{
						SessionId = s.Id
					}.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Runs on a worker thread and touches no controls, only lSesions and errMsg. Example: 5
		/// sessions, 2 with timing rows, leave 2 entries in lSesions.
		/// </summary>
		private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// Each run starts a fresh list, so a reload replaces the earlier results instead
				// of adding to them.
				this.lSesions = new List<model.session>();
				using (model.ralrotro ralrotro = new model.ralrotro(Form1.GetConnStr(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1008662170 ^ -1008660240), 0)))
				{
					List<model.session> list = ralrotro.Sessions.Where(s => s.Setting == this.IdUstawienia).ToList<model.session>();
					if (list.Count > 0)
					{
						if (this.deleteRocords)
						{
							// The flag is cleared before the delete, so a failing delete is not
							// repeated on the next load.
							this.deleteRocords = false;
							ralrotro.BulkDelete<model.session>(list);
							// The list is re-read after the delete, so the grid shows only the
							// rows still in the database.
							list = ralrotro.Sessions.Where(s => s.Setting == this.IdUstawienia).ToList<model.session>();
						}
						foreach (model.session sesja in list)
						{
							fSession_cs.SessionHolder holder = new fSession_cs.SessionHolder();
							holder.Session = sesja;
							// Sessions with no sessionTime rows are skipped.
							if (ralrotro.SessionsTime.Where(st => st.SessionId == holder.Session.Id).Count<model.sessionTime>() > 0)
							{
								this.lSesions.Add(holder.Session);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// On failure the worker still completes, and the grid shows whatever was collected
				// before the error.
				this.errMsg = z2jc63fLkugS1X8Q9N.tE1kD1vbB(-927900915 ^ -927357527) + ex.Message;
			}
		}

		private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Runs on the UI thread after DoWork, so the grid is only touched here; binding the
			// new list replaces the earlier rows.
			this.dGVSessions.DataSource = this.lSesions;
			this.radWaitingBar1.StopWaiting();
		}

		private void dGVSessions_KeyDown(object sender, KeyEventArgs e)
		{
			// RunWorkerAsync throws while the worker is busy, so F8 is ignored until the current
			// load finishes.
			if (!this.bwLoad.IsBusy && e.KeyCode == Keys.F8)
			{
				this.radWaitingBar1.Text = z2jc63fLkugS1X8Q9N.tE1kD1vbB(-84496049 ^ -83983403);
				this.radWaitingBar1.StartWaiting();
				// DoWork reads this flag, so it must be set before the worker starts.
				this.deleteRocords = true;
				this.bwLoad.RunWorkerAsync();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			GridViewTextBoxColumn gridViewTextBoxColumn = new GridViewTextBoxColumn();
			GridViewDateTimeColumn gridViewDateTimeColumn = new GridViewDateTimeColumn();
			GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
			GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
			TableViewDefinition gridViewDefinition = new TableViewDefinition();
			ComponentResourceManager res = new ComponentResourceManager(typeof(fSession_cs));
			this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
			this.dGVSessions = new RadGridView();
			this.bwLoad = new BackgroundWorker();
			this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
			this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
			this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
			this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
			((ISupportInitialize)this.dGVSessions).BeginInit();
			((ISupportInitialize)this.dGVSessions.MasterTemplate).BeginInit();
			((ISupportInitialize)this.radWaitingBar1).BeginInit();
			((ISupportInitialize)this).BeginInit();
			base.SuspendLayout();
			this.dGVSessions.Dock = DockStyle.Fill;
			this.dGVSessions.Location = new Point(0, 0);
			this.dGVSessions.Margin = new Padding(4);
			this.dGVSessions.MasterTemplate.AllowAddNewRow = false;
			this.dGVSessions.MasterTemplate.AllowCellContextMenu = false;
			this.dGVSessions.MasterTemplate.AllowColumnChooser = false;
			this.dGVSessions.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.dGVSessions.MasterTemplate.AllowColumnReorder = false;
			this.dGVSessions.MasterTemplate.AllowDeleteRow = false;
			this.dGVSessions.MasterTemplate.AllowDragToGroup = false;
			this.dGVSessions.MasterTemplate.AllowRowHeaderContextMenu = false;
			this.dGVSessions.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			gridViewTextBoxColumn.AllowResize = false;
			gridViewTextBoxColumn.DataType = typeof(int);
			gridViewTextBoxColumn.FieldName = z2jc63fLkugS1X8Q9N.tE1kD1vbB(-581087143 ^ -581090327);
			gridViewTextBoxColumn.HeaderText = z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -638921252);
			gridViewTextBoxColumn.MaxWidth = 80;
			gridViewTextBoxColumn.Name = z2jc63fLkugS1X8Q9N.tE1kD1vbB(295008399 ^ 295004991);
			gridViewTextBoxColumn.ReadOnly = true;
			gridViewTextBoxColumn.Width = 80;
			gridViewDateTimeColumn.FieldName = z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1032361053);
			gridViewDateTimeColumn.HeaderText = z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446361088);
			gridViewDateTimeColumn.MaxWidth = 125;
			gridViewDateTimeColumn.MinWidth = 125;
			gridViewDateTimeColumn.Name = z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1284254207 ^ -1283773029);
			gridViewDateTimeColumn.ReadOnly = true;
			gridViewDateTimeColumn.Width = 125;
			gridViewTextBoxColumn2.FieldName = z2jc63fLkugS1X8Q9N.tE1kD1vbB(-34411985 ^ -33943307);
			gridViewTextBoxColumn2.HeaderText = z2jc63fLkugS1X8Q9N.tE1kD1vbB(324170146 ^ 324700686);
			gridViewTextBoxColumn2.MinWidth = 125;
			gridViewTextBoxColumn2.Name = z2jc63fLkugS1X8Q9N.tE1kD1vbB(1985284773 ^ 1985867903);
			gridViewTextBoxColumn2.ReadOnly = true;
			gridViewTextBoxColumn2.Width = 221;
			gridViewTextBoxColumn3.FieldName = z2jc63fLkugS1X8Q9N.tE1kD1vbB(1872441018 ^ 1871959162);
			gridViewTextBoxColumn3.HeaderText = z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062676400);
			gridViewTextBoxColumn3.MinWidth = 500;
			gridViewTextBoxColumn3.Name = z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1696788732 ^ -1697253949);
			gridViewTextBoxColumn3.ReadOnly = true;
			gridViewTextBoxColumn3.Width = 667;
			this.dGVSessions.MasterTemplate.Columns.AddRange(new GridViewDataColumn[]
			{
				gridViewTextBoxColumn,
				gridViewDateTimeColumn,
				gridViewTextBoxColumn2,
				gridViewTextBoxColumn3
			});
			this.dGVSessions.MasterTemplate.EnableFiltering = true;
			this.dGVSessions.MasterTemplate.EnableGrouping = false;
			this.dGVSessions.MasterTemplate.ViewDefinition = gridViewDefinition;
			this.dGVSessions.Name = z2jc63fLkugS1X8Q9N.tE1kD1vbB(1713997955 ^ 1713468983);
			this.dGVSessions.ShowGroupPanel = false;
			this.dGVSessions.Size = new Size(1111, 355);
			this.dGVSessions.TabIndex = 10;
			this.dGVSessions.ThemeName = z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1350030969 ^ -1350025231);
			this.dGVSessions.CellClick += this.dGVProcesses_CellClick;
			this.dGVSessions.KeyDown += this.dGVSessions_KeyDown;
			this.bwLoad.DoWork += this.bwLoad_DoWork;
			this.bwLoad.RunWorkerCompleted += this.bwLoad_RunWorkerCompleted;
			this.radWaitingBar1.Location = new Point(405, 130);
			this.radWaitingBar1.Name = z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1047045516 ^ 1047110253);
			this.radWaitingBar1.ShowText = true;
			this.radWaitingBar1.Size = new Size(301, 94);
			this.radWaitingBar1.TabIndex = 11;
			this.radWaitingBar1.ThemeName = z2jc63fLkugS1X8Q9N.tE1kD1vbB(1979172865 ^ 1979178615);
			this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
			this.radWaitingBar1.WaitingIndicatorSize = new Size(150, 100);
			this.radWaitingBar1.WaitingSpeed = 100;
			this.radWaitingBar1.WaitingStyle = WaitingBarStyles.DotsSpinner;
			this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.dotsSpinnerWaitingBarIndicatorElement1.Name = z2jc63fLkugS1X8Q9N.tE1kD1vbB(1985284773 ^ 1985418061);
			this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1111, 355);
			base.Controls.Add(this.radWaitingBar1);
			base.Controls.Add(this.dGVSessions);
			base.Icon = (Icon)res.GetObject(z2jc63fLkugS1X8Q9N.tE1kD1vbB(1110435163 >> 1 ^ 555213987));
			base.Name = z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446362702);
			this.Text = z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243646457);
			this.ThemeName = z2jc63fLkugS1X8Q9N.tE1kD1vbB(-408802824 << 6 ^ -393582474);
			base.Load += this.fSession_cs_Load;
			((ISupportInitialize)this.dGVSessions.MasterTemplate).EndInit();
			((ISupportInitialize)this.dGVSessions).EndInit();
			((ISupportInitialize)this.radWaitingBar1).EndInit();
			((ISupportInitialize)this).EndInit();
			base.ResumeLayout(false);
		}

		private IContainer components;

		private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;

		private RadGridView dGVSessions;

		/// <summary>
		/// Replaced on each load and read by the click handler to find a row's session.
		/// </summary>
		private List<model.session> lSesions;

		private string errMsg;

		private BackgroundWorker bwLoad;

		/// <summary>
		/// Set only by F8 and cleared by DoWork just before the bulk delete.
		/// </summary>
		private bool deleteRocords;

		private RadWaitingBar radWaitingBar1;

		private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;

		private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;

		private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;

		/// <summary>
		/// Wraps one session so DoWork's per-session timing query can refer to it.
		/// </summary>
		private sealed class SessionHolder
		{
			public model.session Session;

			public SessionHolder()
			{
				j3AmrhgkCleVTGdEwA.TKW1L3mlUyvXmg29jA.NMHuE2wgS();
			}
		}

		/// <summary>
		/// Holds the id to look for, and Matches serves as the Where predicate over lSesions.
		/// </summary>
		private sealed class SessionIdFilter
		{
			public int Id;

			public SessionIdFilter()
			{
				j3AmrhgkCleVTGdEwA.TKW1L3mlUyvXmg29jA.NMHuE2wgS();
			}

			internal bool Matches(model.session session)
			{
				return session.Id == this.Id;
			}
		}
	}
}
