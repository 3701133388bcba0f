/*
 * Shows a list of StanyN rows in a read-only grid. The constructor prepares an empty list and
 * error text, builds the controls, then sets IdProgramu from a connection string. On load a
 * background worker starts; when it completes, the list is bound to the grid, or an error dialog
 * appears if errMsg holds text.
 */
using lormeVan.Get;
using j3AmrhgkCleVTGdEwA;
using static subiekt2sklep.Formatki.s_produkty;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
	public partial class Stany : RadForm
	{
		public int IdProgramu;

		private string errMsg;

		private int idProduktu;

		private int idUstawienia;

		public List<StanyN> lStany;

		private IContainer components;

		private BackgroundWorker bwLoad;

		public int IdProduktu
		{
			get
			{
				return idProduktu;
			}
			set
			{
				idProduktu = value;
			}
		}

		public int IdUstawienia
		{
			get
			{
				return idUstawienia;
			}
			set
			{
				idUstawienia = value;
			}
		}

		public Stany()
		{
			TKW1L3mlUyvXmg29jA.NMHuE2wgS();
			// errMsg starts empty, so the completion handler treats the run as successful unless
			// something sets it.
			errMsg = string.Empty;
			lStany = new List<StanyN>();
			InitializeComponent();
			IdProgramu = Fabryka.GetProgram(Form1.GetConnStr(10));
		}

		private void Stany_Load(object sender, EventArgs e)
		{
			// RunWorkerCompleted is raised back on the UI thread, where setting the grid's
			// DataSource is allowed.
			bwLoad.RunWorkerAsync();
		}

		private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
		{
		}

		private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (errMsg == string.Empty)
			{
				dgProdukty.DataSource = lStany;
			}
			else
			{
				MessageBox.Show(this, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-(-1969079618) ^ 1969221356) + errMsg, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-(-1803491861) ^ 1803488279), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
