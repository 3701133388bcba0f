/*
 * Exports stock levels for a shop and maintains the queue of changed product rows in
 * produkty_zmiana for the current shop. ExportStany keeps the stock rows whose symbol matches a
 * loaded product and turns each into an export record carrying per-symbol totals and reservations.
 * It sends these records in batches of 200 through an exporter that it clears first.
 * UsunDoAktualizacji deletes queue rows matching a processed result's Guids, and ZdejminPaczke
 * releases rows tagged with the current batch. Export refreshes licence data when the last check
 * was not today, then runs the new export, builds its report and queries the stock view.
 * Exceptions are written to the event log rather than rethrown.
 */
using bralaVik.Rejestry.Helpers;
using lormeVan.Get.Produkty;
using static emoToolKit.Eksport.produkt;
using emoToolKit.objekty;
using subiekt2sklep.Formatki.Subiekt;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;
using EventLog = emoToolKit.objekty.EventLog;

namespace subiekt2sklep.Formatki
{
	public partial class s_produkty : RadForm
	{
		/// <summary>
		/// Deletes the current shop's queue rows whose pz_GUID equals the Guid of any updated,
		/// inserted or deleted item in input. The queries are deferred, so each one is evaluated
		/// only when its BulkDelete enumerates it, and the three deletes run one after another.
		/// </summary>
		private void UsunDoAktualizacji(DoneResult input)
		{
			try
			{
				using (ralrotro context = new ralrotro(ConnStrEmo))
				{
					// The outer sequence is in memory, so this join runs in memory against the
					// shop's rows read from the database.
					IEnumerable<produkty_zmiana> enumerable = from x in input.xUpdate
					join c in (from e in context.produkty_zmiana
					where e.pz_Sklep == IdUstawienia
					select e) on x.Guid equals c.pz_GUID
					select c;
					IEnumerable<produkty_zmiana> enumerable2 = from x in input.xInsert
					join c in (from e in context.produkty_zmiana
					where e.pz_Sklep == IdUstawienia
					select e) on x.Guid equals c.pz_GUID
					select c;
					IEnumerable<produkty_zmiana> enumerable3 = from x in input.xDelete
					join c in (from e in context.produkty_zmiana
					where e.pz_Sklep == IdUstawienia
					select e) on x.Guid equals c.pz_GUID
					select c;
					context.BulkDelete(enumerable, delegate(EntityBulkOperation<produkty_zmiana> opt)
					{
					});
					context.BulkDelete(enumerable2, delegate(EntityBulkOperation<produkty_zmiana> opt)
					{
					});
					context.BulkDelete(enumerable3, delegate(EntityBulkOperation<produkty_zmiana> opt)
					{
					});
				}
			}
			catch (Exception ex)
			{
				new EventLog(ConnStrEmo)
				{
					Source = "Subiekt2shop.exe"
				}.WriteEntry("Blad przy usuwaniu produktow do aktualizacji (s_produkty.cs):" + ex.Message, EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Clears pz_Paczka on the current shop's rows tagged with paczkaWczytaniaProduktow, so
		/// those rows are no longer tied to that batch; rows of other shops keep their tag.
		/// </summary>
		private void ZdejminPaczke()
		{
			try
			{
				using (ralrotro ralrotro = new ralrotro(ConnStrEmo))
				{
					List<produkty_zmiana> list = ralrotro.produkty_zmiana.Where((produkty_zmiana x) => x.pz_Paczka == this.paczkaWczytaniaProduktow && x.pz_Sklep == this.IdUstawienia).ToList<produkty_zmiana>();
					foreach (produkty_zmiana produkty_zmiana in list)
					{
						produkty_zmiana.pz_Paczka = null;
					}
					ralrotro.BulkUpdate(list, delegate(EntityBulkOperation<produkty_zmiana> opt)
					{
					});
				}
			}
			catch (Exception ex)
			{
				new EventLog(this.ConnStrEmo)
				{
					Source = "Subiekt2shop.exe"
				}.WriteEntry("Blad przy zdejmowaniu paczki (s_produkty.cs):" + ex.Message, EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Runs on a background worker. Cancellation stops the loop, but records already buffered
		/// in xml are still sent by the export after the loop.
		/// </summary>
		public static void ExportStany(BackgroundWorker bw, List<ProductViewModel> produkty, List<sub_stany.ExportStany> stany, int IdUstawienia, Produkty uProdukty, Webserwis uWebserwis, string ConnStrEmo)
		{
			try
			{
				emoToolKit.Eksport.stany export = new emoToolKit.Eksport.stany("FTP", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo, null);
				emoToolKit.ERP.wyslij.stany.produkty r = new emoToolKit.ERP.wyslij.stany.produkty();
				export.Czysc();
				emoToolKit.ERP.wyslij.stany.produkty xml = new emoToolKit.ERP.wyslij.stany.produkty();
				int index = 1;
				// count is taken before the join filter, so the progress total can exceed the
				// number of rows actually reported.
				int count = stany.Count;
				// Reservations are summed per symbol across all products. For example, 2 and 3
				// give 5.
				Dictionary<string, decimal> rezerwacje = (from w in produkty
				where w.Rezerwacja != null
				group w by w.Symbol).ToDictionary((IGrouping<string, ProductViewModel> g) => g.Key, (IGrouping<string, ProductViewModel> g) => g.Sum((ProductViewModel v) => v.Rezerwacja.Value));
				// Keeps only stock rows whose symbol matches a product with a non-blank symbol;
				// the joined product itself is then dropped.
				List<sub_stany.ExportStany> list = (from w in stany
				join s in from y in produkty
				where !string.IsNullOrWhiteSpace(y.Symbol)
				select y on w.Symbol equals s.Symbol
				select new
				{
					st = w,
					pr = s
				}).Select(x => x.st).ToList<sub_stany.ExportStany>();
				using (List<sub_stany.ExportStany>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						sub_stany.ExportStany xst = enumerator.Current;
						if (!string.IsNullOrWhiteSpace(xst.Symbol.ToString()))
						{
							if (bw.CancellationPending)
							{
								break;
							}
							// This is the total stock of the symbol over all its rows, e.g. 10 in
							// one warehouse and 5 in another give 15.
							decimal stanWszystkie = list.Where((sub_stany.ExportStany w) => w.Symbol == xst.Symbol).Sum((sub_stany.ExportStany w) => w.Stan);
							emoToolKit.ERP.wyslij.stany.produkt p = new emoToolKit.ERP.wyslij.stany.produkt();
							p.Id = xst.Id.ToString();
							p.Magazyn = xst.Magazyn.ToString();
							p.Ilosc = xst.Stan;
							p.Mag_Glowny = xst.MagazynGlowny;
							p.IloscAll = stanWszystkie;
							p.Cena = xst.Cena.ToString();
							p.CenaZakupu = xst.CenaZakupu.ToString();
							p.NazwaMagazynu = xst.NazwaMagazynu;
							p.Symbol = xst.Symbol;
							p.IdSklepu = xst.SklepId.ToString();
							p.SymbolMagazynu = xst.SymbolMagazynu;
							p.AtrybutId = xst.AtrybutId.ToString();
							decimal rezerwacja;
							if (!rezerwacje.TryGetValue(xst.Symbol, out rezerwacja))
							{
								rezerwacja = 0m;
							}
							p.StanWirtualny = new decimal?(rezerwacja);
							// Physical stock is this row's stock minus the symbol's whole
							// reservation, floored at zero: stock 4 with reservation 5 gives 0,
							// and stock 10 gives 5.
							p.StanFizyczny = new decimal?(Math.Max(decimal.Zero, xst.Stan - rezerwacja));
							xml.Produkty.Add(p);
							// Each record goes into both xml and r, but only xml is cleared after
							// a batch is sent.
							r.Produkty.Add(p);
							// A batch is sent at every 200th processed record. With 450 records,
							// sends happen at 200 and 400, and the last 50 go out after the loop.
							if (index % 200 == 0)
							{
								export.Export(ref r, xml);
								xml.Produkty.Clear();
							}
							bw.ReportProgress(index, string.Format("Ilość przetworzonych stanów {0}/{1}", index, count));
							index++;
						}
					}
				}
				if (xml.Produkty.Count > 0)
				{
					export.Export(ref r, xml);
				}
			}
			catch (Exception ex)
			{
				new EventLog(ConnStrEmo)
				{
					Source = "Subiekt2shop.exe"
				}.WriteEntry("Blad przy eksporcie stanow (s_produkty.cs):" + ex.Message, EventLogEntryType.Error);
			}
		}

		public void Export(BackgroundWorker _sender)
		{
			try
			{
				DateTime dateTime = DateTime.Now;
				// If DataSpr does not parse, TryParse sets dateTime to DateTime.MinValue, which
				// never matches today, so the check below runs.
				DateTime.TryParse(this.uLicencja.DataSpr, out dateTime);
				if (dateTime.ToShortDateString() != DateTime.Now.ToShortDateString())
				{
					// Licence details are fetched again and the check date is set to today, so
					// later calls on the same day skip this block.
					licencje licencje = new licencje(this.uLicencja);
					licencje.User = this.uLicencja.User;
					licencje.Pwd = this.uLicencja.Pwd;
					licencje.UserKey = string.Empty;
					licencje.Pobierz(2);
					this.uLicencja.Data = licencje.Date.ToShortDateString();
					this.uLicencja.Webserwis = licencje.WebSerwis;
					this.uLicencja.DataSpr = DateTime.Now.ToShortDateString();
					this.uLicencja.Save();
				}
			}
			catch (Exception ex)
			{
				new EventLog(this.ConnStrEmo)
				{
					Source = "Subiekt2shop.exe"
				}.WriteEntry("Blad przy sprawdzaniu licencji (s_produkty.cs):" + ex.Message, EventLogEntryType.Error);
			}
			// Licence errors are only logged, so the export starts either way.
			_exportStartTime = DateTime.Now;
			NowyEksport(_sender);
			this.BudujRaportEksportu();
			// DefaultIfEmpty yields a single null when the view is empty, and the filter removes
			// it, giving an empty list. Wait blocks the calling thread until the query has
			// finished.
			Task task = new Task(delegate()
			{
				using (ralrotro o = new ralrotro(ConnStrEmo))
				{
					(from x in o.Database.SqlQuery<StanyN>("select * from Subiekt2Shop.stan_magazynu").DefaultIfEmpty<StanyN>()
					where x != null
					select x).ToList<StanyN>();
				}
			});
			task.Start();
			task.Wait();
		}
	}
}
