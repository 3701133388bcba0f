/*
 * Part of the s_produkty product form that handles marking products for export, export progress
 * and completion, and grid double-clicks, with a few static helpers for category paths,
 * exported-row flags and a configured feature check. The marking workers change the Eksport flag
 * on the shared lProdukty list on a background thread. Their completion handlers then rebind the
 * grid so the new values appear. isBusyFormatka looks at all four background workers, and the
 * description editor menu item refuses to start while any of them runs. Edits made in the
 * description editor dialogs are copied back into lProdukty once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using lormeVan.Get.Produkty;
using lormeVan.Get.Query;
using subiekt2sklep.Formatki.Subiekt;
using subiekt2sklep.model;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
	public partial class s_produkty : RadForm
	{
		/// <summary>
		/// Builds the backslash-prefixed path of the category whose kat_SklepId equals id, from the
		/// main category down, by recursing on its kat_Rodzic; with no matching category the
		/// result is empty.
		/// </summary>
		private static string GetTree(long id, List<kategorie> lkat)
		{
			string sciezka = string.Empty;
			// A null kat_SklepId counts as 0 here, so such a category also matches id 0. If
			// several categories share the id, their paths are joined one after another.
			foreach (kategorie item in lkat.Where((kategorie p) => p.kat_SklepId.GetValueOrDefault() == id))
			{
				// The parent path is built first, so the result reads from the root down. Example:
				// A (id 1, parent 0) and B (id 2, parent 1) with nothing at id 0 give GetTree(2) =
				// "" + "\A" + "\B" = "\A\B".
				sciezka += GetTree(item.kat_Rodzic.GetValueOrDefault(), lkat);
				sciezka += "\\";
				sciezka += item.kat_Nazwa;
			}
			return sciezka;
		}

		private static void ProduktZaktualizowany(DataTable produktyWsklepie, string symbolProduktu, int kluczObcy)
		{
			// Single quotes in the trimmed symbol are doubled so the value stays one literal in
			// the DataTable filter expression.
			foreach (DataRow item in produktyWsklepie.Select("towar_kod = '" + symbolProduktu.Trim().Replace("'", "''") + "' AND klucz_obcy = " + kluczObcy))
			{
				item["eksportowany"] = true;
				// Accepting the change right away leaves the row Unchanged, so setting the flag is
				// not recorded as a pending modification.
				item.AcceptChanges();
			}
		}

		private static bool CheckCechaTw(int _cechaTw, int _tw_Id, ralrotro model, int IdProgramu)
		{
			bool result = false;
			try
			{
				// The query parameters become positional: @p0 takes the product id and @p1 the
				// feature, in the order of the argument array. Both @ID@ and @IDA@ turn into
				// @ID<IdProgramu>@.
				string cmd = ConfigurationManager.GetWartosc(IdProgramu, "CheckCechaTw").Replace("@towar", "@p0").Replace("@cecha", "@p1").Replace("@ID@", "@ID" + IdProgramu + "@").Replace("@IDA@", "@ID" + IdProgramu + "@");
				// An empty result gives 0 and so false; only a positive first value counts as
				// having the feature.
				if (model.Database.SqlQuery<int>(cmd, new object[2] { _tw_Id, _cechaTw }).FirstOrDefault() > 0)
				{
					result = true;
				}
			}
			catch (Exception)
			{
				// Any failure, such as a missing setting or a bad query, is reported as not having
				// the feature.
				result = false;
			}
			return result;
		}

		private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			BackgroundWorker backgroundWorker = (BackgroundWorker)sender;
			decimal procent = default(decimal);
			int doEksportu = lProdukty.Where((ProductViewModel p) => p.Eksport).Count();
			if (doEksportu > 0)
			{
				// ProgressPercentage is treated as the count of products processed. Example: 30 of
				// 120 marked products gives 30/120*100 = 25.00%. With nothing marked, the label is
				// left as it is.
				procent = Math.Round((decimal)e.ProgressPercentage / (decimal)doEksportu * 100m, 2);
				radWaitingBar1.Text = $"exportuję produkt {procent}%";
			}
		}

		private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			butExport.Enabled = true;
			butPrzerwij.Enabled = false;
			if (wTle)
			{
				// In background mode the form closes right away, but the steps below still run.
				Close();
			}
			radWaitingBar1.Text = string.Empty;
			radWaitingBar1.StopWaiting();
			// The report appears only when items were collected and the checkbox is checked. The
			// shop name falls back from the setting name to the webservice type and then to empty.
			// Clearing _raportItems stops the same report from showing again.
			if (_raportItems != null && _raportItems.Count > 0 && chkPokazRaport.Checked)
			{
				s_produkty_raport raport = new s_produkty_raport();
				raport.Items = _raportItems;
				raport.NazwaSklep = ((!string.IsNullOrEmpty(_nazwaUstawienia)) ? _nazwaUstawienia : ((uWebserwis != null) ? uWebserwis.typWebserwisu : string.Empty));
				raport.Paczka = PaczkaAktualizowanych;
				raport.DataEksportu = _exportStartTime;
				raport.CzasTrwania = DateTime.Now - _exportStartTime;
				raport.ShowDialog(this);
				_raportItems = null;
			}
		}

		private void butPrzerwij_Click(object sender, EventArgs e)
		{
			przerwij = true;
			// Setting the flag and calling CancelAsync only ask the export to stop; neither one
			// ends the worker itself.
			bWexport.CancelAsync();
		}

		private void bwZaznaczRekordy_DoWork(object sender, DoWorkEventArgs e)
		{
			int licznik = 0;
			bool? zaznacz = null;
			string czynnosc = "";
			GridViewSelectedRowsCollection selectedRows = dGProdukty.SelectedRows;
			int count = selectedRows.Count;
			// e.Argument must be a boxed bool: true marks the selected rows, false unmarks them.
			if ((bool)e.Argument)
			{
				zaznacz = true;
				czynnosc = "zaznaczam";
			}
			else if (!(bool)e.Argument)
			{
				zaznacz = false;
				czynnosc = "odznaczam";
			}
			if (zaznacz.HasValue)
			{
				using (IEnumerator<GridViewRowInfo> enumerator = selectedRows.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						GridViewRowInfo row = enumerator.Current;
						int id = (int)row.Cells["Produkt_Id"].Value;
						// Each grid row is matched to its view model by the Produkt_Id cell, which
						// must hold an int.
						ProductViewModel productViewModel = lProdukty.Where((ProductViewModel p) => p.Produkt_Id == id).FirstOrDefault();
						productViewModel.Eksport = zaznacz.Value;
						// Progress is reported before the counter goes up, so the first message
						// reads 0/count.
						bwZaznaczRekordy.ReportProgress(licznik, $"{czynnosc} {licznik}/{count} produktów");
						licznik++;
					}
				}
			}
		}

		private void bwZaznaczRekordy_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A fresh BindingSource rebinds the grid so Eksport values changed on the worker
			// thread become visible. This runs on the UI thread.
			BindingSource val = new BindingSource();
			val.DataSource = lProdukty;
			dGProdukty.DataSource = val;
		}

		private void bwZaznaczRekordy_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		private void bwZaznacz_DoWork(object sender, DoWorkEventArgs e)
		{
			foreach (ProductViewModel produkt in lProdukty)
			{
				// Every product gets the single value held in zaznaczProdukty.
				produkt.Eksport = zaznaczProdukty;
			}
		}

		private void bwZaznacz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			BindingSource val = new BindingSource();
			val.DataSource = lProdukty;
			dGProdukty.DataSource = val;
		}

		private void bwZaznacz_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		private void UruchomHTMLEditorMenuItem_Click(object sender, EventArgs e)
		{
			if (isBusyFormatka())
			{
				MessageBox.Show(this, "Trwa formatowanie", "Trwa formatowanie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Only the first selected row is edited. If the id cell cannot be parsed, id stays 0.
			GridViewRowInfo selectedProduct = dGProdukty.SelectedRows.Cast<GridViewRowInfo>().FirstOrDefault();
			if (selectedProduct != null)
			{
				int id = 0;
				int.TryParse(selectedProduct.Cells["Produkt_Id"].Value.ToString(), out id);
				s_opis edytorOpisu = new s_opis(uProdukty.OnlyOneConnection);
				edytorOpisu.UrlAPI = UrlAPI;
				edytorOpisu.Produkt = id;
				edytorOpisu.IdUstawienia = IdUstawienia;
				edytorOpisu.IdProgramu = IdProgramu;
				edytorOpisu.opis = selectedProduct.Cells["Opis"].Value.ToString();
				edytorOpisu.ShowDialog();
				// The dialog is modal, so the edited text is read only after it closes.
				foreach (ProductViewModel item in lProdukty.Where((ProductViewModel w) => w.Produkt_Id == id))
				{
					item.Opis = edytorOpisu.opis;
				}
			}
		}

		public bool isBusyFormatka()
		{
			if (bwZaznacz.IsBusy || bWload.IsBusy || bwZaznaczRekordy.IsBusy || bWexport.IsBusy)
			{
				return true;
			}
			return false;
		}

		private void dGProdukty_CellDoubleClick(object sender, GridViewCellEventArgs e)
		{
			// Clicks outside a data column, such as on row headers, are ignored.
			if (e.ColumnIndex <= -1)
			{
				return;
			}
			// The action is picked by the column's header text, not by its name.
			if (e.RowIndex > -1 && dGProdukty.Columns[e.ColumnIndex].HeaderText == "opis @HTML@")
			{
				int id = 0;
				int.TryParse(dGProdukty.Rows[e.RowIndex].Cells["Produkt_Id"].Value.ToString(), out id);
				s_opis edytorOpisu = new s_opis(uProdukty.OnlyOneConnection);
				edytorOpisu.Produkt = id;
				// A null description opens the editor with an empty string.
				edytorOpisu.opis = ((dGProdukty.Rows[e.RowIndex].Cells["Opis"].Value == null) ? string.Empty : dGProdukty.Rows[e.RowIndex].Cells["Opis"].Value.ToString());
				edytorOpisu.ShowDialog();
				foreach (ProductViewModel item in lProdukty.Where((ProductViewModel w) => w.Produkt_Id == id))
				{
					item.Opis = edytorOpisu.opis;
				}
			}
			else if (e.RowIndex > -1 && dGProdukty.Columns[e.ColumnIndex].HeaderText == "Stan")
			{
				int idProduktu = 0;
				int wariant = 0;
				int.TryParse(dGProdukty.Rows[e.RowIndex].Cells["Produkt_Id"].Value.ToString(), out idProduktu);
				int.TryParse(dGProdukty.Rows[e.RowIndex].Cells["Wariant"].Value.ToString(), out wariant);
				string symbol = dGProdukty.Rows[e.RowIndex].Cells["Symbol"].Value.ToString();
				// For a variant, the last dot segment is removed to get the base symbol, e.g.
				// "ABC.12" becomes "ABC".
				if (wariant > 0)
				{
					string[] array = symbol.Split(new char[1] { '.' });
					if (array.Length != 0)
					{
						symbol = symbol.Replace("." + array.LastOrDefault(), string.Empty);
					}
				}
				int maxQty = uProdukty.MaxQty;
				int replaceMaxQty = uProdukty.ReplaceMaxQty;
				int productReserve = uProdukty.ProductReserve;
				string zasady = string.Empty;
				// A rule line is added only when its setting is positive, and the message box
				// appears only when at least one rule applies.
				if (maxQty > 0)
				{
					zasady = $"Maksymalna ilość produktu do sprzedaży {maxQty}{Environment.NewLine}";
				}
				if (replaceMaxQty > 0)
				{
					zasady += $"Jeżeli w magazynie jest wyższy stan od maksymalnego to będziewstawione {replaceMaxQty}{Environment.NewLine}";
				}
				if (productReserve > 0)
				{
					zasady += $"Stan, jest pomniejszany o rezerwację magazynu {productReserve}{Environment.NewLine}";
				}
				if (!string.IsNullOrEmpty(zasady))
				{
					MessageBox.Show(this, "Zasady eksportowania stanów zawierają uwzględnienie:" + Environment.NewLine + zasady, "Zasady stanu w sklepie", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				// Stock entries are matched on the base symbol, so all variants of a product share
				// the same list.
				List<StanyN> lstanych = nStany.Where((StanyN x) => x.Tw_Symbol == symbol).ToList();
				new Stany
				{
					IdProduktu = idProduktu,
					lStany = lstanych,
					IdUstawienia = IdUstawienia
				}.ShowDialog();
			}
		}
	}
}
