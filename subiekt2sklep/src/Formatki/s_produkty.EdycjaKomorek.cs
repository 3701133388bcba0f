/*
 * Handles edits, keys and styling on the product grid of the s_produkty form. When a store-link
 * cell changes, the row's cells are parsed into ids, price and quantity. A produkty_sklep row is
 * then inserted, deleted or updated through a ralrotro context, and the matching ProductViewModel
 * in lProdukty is brought in line. A change in the type column saves pro_Typ to a produkty row and
 * copies one of three source cells into a target cell. The t key and F5 reload through bWload,
 * formatting highlights padded text, and validation blocks leaving -1.
 */
using bralaVik;
using lormeVan.Get.Produkty;
using emoToolKit;
using emoToolKit.objekty;
using Newtonsoft.Json.Bson;
using subiekt2sklep.model;
using System;
using System.CodeDom;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI.Docking;
using subiekt2sklep;

namespace subiekt2sklep.Formatki
{
	public partial class s_produkty : RadForm
	{
		/// <summary>
		/// Runs after a cell value changes; header and indicator cells (index -1) are skipped.
		/// Exceptions outside the inner logging try blocks, including database errors in the type
		/// branch, end in a message box instead of reaching the grid.
		/// </summary>
		private void dGProdukty_CellValueChanged(object sender, GridViewCellEventArgs e)
		{
			if (e.RowIndex > -1 && e.ColumnIndex > -1)
			{
				try
				{
					RadGridView dg = this.dGProdukty;
					GridViewDataColumn column = dg.Columns[e.ColumnIndex];
					// For the store-link columns, every row value needed to insert or update a
					// produkty_sklep row is read up front, whichever of these columns changed.
					if (column.Name == StringTable.Get(2145) || column.Name == StringTable.Get(2172) || column.Name == StringTable.Get(2294) || column.Name == StringTable.Get(2313))
					{
						bool eksport = true;
						int produktId = 0;
						int atrybutId = 0;
						int wirtualny = 0;
						int programId = 0;
						long sklepId = 0L;
						long pskId = 0L;
						decimal cena;
						decimal innaCena = 0m;
						decimal ilosc;
						// TryParse sets its out variable to zero, or false, when the text doesn't
						// parse. An unparsable sklep or psk id therefore counts as zero and steers
						// the branch choice below, and eksport's initial true is always
						// overwritten.
						int.TryParse(dg.Rows[e.RowIndex].Cells[StringTable.Get(2623)].Value.ToString(), out produktId);
						bool.TryParse(dg.Rows[e.RowIndex].Cells[StringTable.Get(2664)].Value.ToString(), out eksport);
						long.TryParse(dg.Rows[e.RowIndex].Cells[StringTable.Get(2760)].Value.ToString(), out sklepId);
						long.TryParse(dg.Rows[e.RowIndex].Cells[StringTable.Get(2811)].Value.ToString(), out pskId);
						int.TryParse(dg.Rows[e.RowIndex].Cells[StringTable.Get(2902)].Value.ToString(), out atrybutId);
						int.TryParse(dg.Rows[e.RowIndex].Cells[StringTable.Get(2941)].Value.ToString(), out wirtualny);
						int.TryParse(dg.Rows[e.RowIndex].Cells[StringTable.Get(2994)].Value.ToString(), out programId);
						decimal.TryParse(dg.Rows[e.RowIndex].Cells[StringTable.Get(3054)].Value.ToString(), out cena);
						decimal.TryParse(dg.Rows[e.RowIndex].Cells[StringTable.Get(3107)].Value.ToString(), out innaCena);
						decimal.TryParse(dg.Rows[e.RowIndex].Cells[StringTable.Get(3144)].Value.ToString(), out ilosc);
						lormeVan.Get.Produkty.ProductViewModel productViewModel = null;
						string name = column.Name;
						// Export column: only the in-memory model changes and nothing is written
						// to the database. The model is matched by code and programId, not by
						// produktId.
						if (name == StringTable.Get(4016))
						{
							productViewModel = this.lProdukty.Where((lormeVan.Get.Produkty.ProductViewModel w) => w.Kod == dg.Rows[e.RowIndex].Cells[StringTable.Get(3188)].Value.ToString() && w.ProduktId == programId).FirstOrDefault<lormeVan.Get.Produkty.ProductViewModel>();
							productViewModel.Eksport = eksport;
						}
						else if (name == StringTable.Get(4181))
						{
							try
							{
								using (ralrotro context = new ralrotro(this.ConnStrEmo))
								{
									produkty_sklep produktSklep = null;
									// A pskId of zero means no store-link row exists yet. One is
									// created from the row's current price, quantity, code and
									// name, tagged with this form's IdUstawienia.
									if (pskId == 0L)
									{
										produktSklep = new produkty_sklep
										{
											psk_Atrybut = new long?((long)atrybutId),
											psk_Cena = new decimal?(cena),
											psk_Dystrybutor = new int?(0),
											psk_IdSklepu = new long?((long)(int)sklepId),
											psk_Ilosc = new decimal?(ilosc),
											psk_Kod = dg.Rows[e.RowIndex].Cells[StringTable.Get(4622)].Value.ToString(),
											psk_Modyfikacja = new DateTime?(DateTime.Now),
											psk_Nazwa = dg.Rows[e.RowIndex].Cells[StringTable.Get(4753)].Value.ToString(),
											psk_Paczka = string.Empty,
											psk_Produkt = new long?((long)produktId),
											psk_Sklep = new int?(this.IdUstawienia),
											psk_Status = new bool?(true),
											psk_Wirtualny = new int?(wirtualny)
										};
										context.SingleInsert(produktSklep);
									}
									else if (pskId > 0L && sklepId == 0L)
									{
										// A link exists but the store id is now zero, so the link
										// is deleted. This happens only when exactly one row has
										// that id; a missing id is skipped instead of making
										// Single throw.
										if (context.produkty_sklep.Count((produkty_sklep s) => s.psk_Id == pskId) == 1)
										{
											produktSklep = context.produkty_sklep.Single((produkty_sklep s) => s.psk_Id == pskId);
											context.SingleDelete(produktSklep);
										}
									}
									else
									{
										// Otherwise the existing link is repointed to the new
										// store and attribute, and price and quantity are reset to
										// zero rather than copied from the grid. If no row
										// matches, Single throws and the catch below logs it.
										produktSklep = context.produkty_sklep.Single((produkty_sklep s) => s.psk_Id == pskId);
										// The (long)(int) cast keeps only the low 32 bits of
										// sklepId; for example, 4294967297 becomes 1.
										produktSklep.psk_IdSklepu = new long?((long)(int)sklepId);
										produktSklep.psk_Modyfikacja = new DateTime?(DateTime.Now);
										produktSklep.psk_Atrybut = new long?((long)atrybutId);
										produktSklep.psk_Cena = new decimal?(0m);
										produktSklep.psk_Ilosc = new decimal?(0m);
										context.SingleUpdate(produktSklep);
									}
								}
							}
							catch (Exception ex)
							{
								// Database errors go to the event log together with a cell of the
								// row. Execution then continues, so the view model below is
								// updated even when the save failed.
								new emoToolKit.objekty.EventLog(this.ConnStrEmo)
								{
									Source = StringTable.Get(4605)
								}.WriteEntry(string.Format(StringTable.Get(4840), Environment.NewLine, ex.Message, dg.Rows[e.RowIndex].Cells[StringTable.Get(4921)].Value.ToString()), EventLogEntryType.Error);
							}
							productViewModel = this.lProdukty.Where((lormeVan.Get.Produkty.ProductViewModel w) => w.Kod == dg.Rows[e.RowIndex].Cells[StringTable.Get(5120)].Value.ToString() && w.ProduktId == programId).FirstOrDefault<lormeVan.Get.Produkty.ProductViewModel>();
							productViewModel.SklepId = new long?((long)(int)sklepId);
							// A store id of zero means the link is gone, so the model's attribute,
							// in-store flag, and last synced price and quantity are cleared. Its
							// update time is set to a fixed date.
							if (productViewModel.SklepId == 0L)
							{
								productViewModel.AtrybutId = new long?(0L);
								productViewModel.WSklepie = false;
								DateTime dateTime = new DateTime(2001, 1, 1);
								productViewModel.Aktualizacja = new DateTime?(dateTime);
								productViewModel.CenaAktualizacji = default(decimal?);
								productViewModel.IloscAktualizacji = default(decimal?);
							}
						}
						else if (name == StringTable.Get(4289))
						{
							// Same insert-or-update as the store branch, except that a zero store
							// id never deletes the link. Afterwards the model takes only the new
							// attribute id.
							try
							{
								using (ralrotro context = new ralrotro(this.ConnStrEmo))
								{
									produkty_sklep produktSklep = null;
									if (pskId == 0L)
									{
										produktSklep = new produkty_sklep
										{
											psk_Atrybut = new long?((long)atrybutId),
											psk_Cena = new decimal?(cena),
											psk_Dystrybutor = new int?(0),
											psk_IdSklepu = new long?((long)(int)sklepId),
											psk_Ilosc = new decimal?(ilosc),
											psk_Kod = dg.Rows[e.RowIndex].Cells[StringTable.Get(3192)].Value.ToString(),
											psk_Modyfikacja = new DateTime?(DateTime.Now),
											psk_Nazwa = dg.Rows[e.RowIndex].Cells[StringTable.Get(3322)].Value.ToString(),
											psk_Paczka = string.Empty,
											psk_Produkt = new long?((long)produktId),
											psk_Sklep = new int?(this.IdUstawienia),
											psk_Status = new bool?(true),
											psk_Wirtualny = new int?(wirtualny)
										};
										context.SingleInsert(produktSklep);
									}
									else
									{
										produktSklep = context.produkty_sklep.Single((produkty_sklep s) => s.psk_Id == pskId);
										produktSklep.psk_IdSklepu = new long?((long)(int)sklepId);
										produktSklep.psk_Modyfikacja = new DateTime?(DateTime.Now);
										produktSklep.psk_Atrybut = new long?((long)atrybutId);
										produktSklep.psk_Cena = new decimal?(0m);
										produktSklep.psk_Ilosc = new decimal?(0m);
										context.SingleUpdate(produktSklep);
									}
								}
							}
							catch (Exception ex)
							{
								new emoToolKit.objekty.EventLog(this.ConnStrEmo)
								{
									Source = StringTable.Get(3421)
								}.WriteEntry(string.Format(StringTable.Get(3788), Environment.NewLine, ex.Message, dg.Rows[e.RowIndex].Cells[StringTable.Get(4081)].Value.ToString()), EventLogEntryType.Error);
							}
							productViewModel = this.lProdukty.Where((lormeVan.Get.Produkty.ProductViewModel w) => w.Kod == dg.Rows[e.RowIndex].Cells[StringTable.Get(3097)].Value.ToString() && w.ProduktId == programId).FirstOrDefault<lormeVan.Get.Produkty.ProductViewModel>();
							productViewModel.AtrybutId = new long?((long)atrybutId);
						}
					}
					else if (column.Name == StringTable.Get(2415) && !this.Loading)
					{
						int productId = 0;
						int typ = 0;
						GridViewCellInfo typCell = this.dGProdukty.Rows[e.RowIndex].Cells[StringTable.Get(2478)];
						GridViewCellInfo productCell = this.dGProdukty.Rows[e.RowIndex].Cells[StringTable.Get(3362)];
						GridViewCellInfo targetCell = this.dGProdukty.Rows[e.RowIndex].Cells[StringTable.Get(3460)];
						GridViewCellInfo sourceCell0 = this.dGProdukty.Rows[e.RowIndex].Cells[StringTable.Get(3560)];
						GridViewCellInfo sourceCell1 = this.dGProdukty.Rows[e.RowIndex].Cells[StringTable.Get(3635)];
						GridViewCellInfo sourceCell2 = this.dGProdukty.Rows[e.RowIndex].Cells[StringTable.Get(3733)];
						if (productCell != null)
						{
							int.TryParse(productCell.Value.ToString(), out productId);
						}
						if (typCell.Value != null)
						{
							int.TryParse(typCell.Value.ToString(), out typ);
						}
						// Saving needs a type value, a positive product id, and all four target
						// and source cells.
						if (typCell.Value != null && productId > 0 && targetCell != null && sourceCell0 != null && sourceCell1 != null && sourceCell2 != null)
						{
							using (ralrotro context = new ralrotro(this.ConnStrEmo))
							{
								produkty produkt = context.produkty.Where((produkty s) => s.pro_ProduktId == productId && s.pro_Sklep == this.IdUstawienia).FirstOrDefault<produkty>();
								if (produkt != null)
								{
									// An unchanged type returns early, so neither SaveChanges nor
									// the cell copy runs. A null pro_Typ compares unequal to any
									// int, so it is always overwritten.
									if (produkt.pro_Typ == typ)
									{
										return;
									}
									produkt.pro_Typ = new int?(typ);
								}
								else
								{
									// No produkty row exists for this product and setting yet, so
									// one is added with the chosen type.
									produkt = new produkty();
									produkt.pro_ProduktId = new int?(productId);
									produkt.pro_Sklep = new int?(this.IdUstawienia);
									produkt.pro_Typ = new int?(typ);
									context.produkty.Add(produkt);
								}
								context.SaveChanges();
								// After saving, the target cell takes the source cell chosen by
								// type: 0, 1 or 2 pick sourceCell0, sourceCell1 or sourceCell2.
								// For example, typ 2 copies sourceCell2's value, and any other
								// type leaves the target unchanged.
								if (typ == 0)
								{
									targetCell.Value = sourceCell0.Value;
								}
								else if (typ == 1)
								{
									targetCell.Value = sourceCell1.Value;
								}
								else if (typ == 2)
								{
									targetCell.Value = sourceCell2.Value;
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure in this handler is shown to the user rather than rethrown.
					MessageBox.Show(this, ex.Message, StringTable.Get(2311), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		private void dGProdukty_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only a lower-case 't' counts, and only when isBusyFormatka returns false.
			// BackgroundWorker.RunWorkerAsync throws if the worker is still running.
			bool flag = e.KeyChar == 't' && !this.isBusyFormatka();
			if (flag)
			{
				// The waiting bar and SetStartParametr run on the UI thread before the worker
				// starts.
				this.radWaitingBar1.StartWaiting();
				this.SetStartParametr();
				this.bWload.RunWorkerAsync();
			}
		}

		private void dGProdukty_KeyDown(object sender, KeyEventArgs e)
		{
			// Starts the same reload as 't' in KeyPress. It is handled in KeyDown because F5
			// produces no character for KeyPress.
			bool flag = e.KeyCode == Keys.F5 && !this.isBusyFormatka();
			if (flag)
			{
				this.radWaitingBar1.StartWaiting();
				this.SetStartParametr();
				this.bWload.RunWorkerAsync();
			}
		}

		private void dGProdukty_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			// Only one column is styled. Telerik reuses cell elements across rows, so the else
			// branch clears the local fill settings; without it, the highlight would stay on cells
			// that scroll onto clean values.
			if (e.CellElement.ColumnInfo != null && e.CellElement.ColumnInfo.Name == StringTable.Get(891))
			{
				string text = e.CellElement.Value as string;
				// For example, " ABC" or "ABC " is highlighted, while "A B" is not, since only the
				// first and last characters are checked. Null or empty text is never highlighted.
				bool hasOuterWhitespace = !string.IsNullOrEmpty(text) && (char.IsWhiteSpace(text[0]) || char.IsWhiteSpace(text[text.Length - 1]));
				if (hasOuterWhitespace)
				{
					LightVisualElement cellElement = e.CellElement;
					cellElement.DrawFill = true;
					cellElement.GradientStyle = GradientStyles.Solid;
					cellElement.BackColor = Color.FromArgb(255, 209, 102);
				}
				else
				{
					e.CellElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
					e.CellElement.ResetValue(LightVisualElement.GradientStyleProperty, ValueResetFlags.Local);
					e.CellElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
				}
			}
		}

		private void dGProdukty_CellValidating(object sender, CellValidatingEventArgs e)
		{
			// ColumnIndex > 0 also excludes the first column, not just -1.
			if (e.ColumnIndex > 0 && this.dGProdukty.Columns[e.ColumnIndex].Name == StringTable.Get(1003))
			{
				// Both values are cast straight to int. Changing a cell away from -1 is cancelled
				// with a message, while setting -1 or changing between other values passes; for
				// example, -1 to 5 is refused and 5 to -1 is allowed.
				int oldValue = (int)e.OldValue;
				int newValue = (int)e.Value;
				bool flag2 = oldValue == -1 && newValue != -1;
				if (flag2)
				{
					e.Cancel = true;
					MessageBox.Show(StringTable.Get(1049), StringTable.Get(1151), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}
	}
}
