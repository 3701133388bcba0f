/*
 * Loads substitute stock and alternative units of measure from the database connection in ConnStr,
 * and writes the results into the in-memory product list lProdukty. Both methods run their reads
 * inside a ReadUncommitted TransactionScope. They match database rows to products by comparing the
 * row's Symbol with SymbolPelny. ZaladujZamienniki only fills substitute stock. ZaladujJednostki
 * rewrites stock, unit, gross and net prices by a conversion factor and can also fill lUomOptions.
 * Neither method rethrows: a failure is written to an event log and leaves lProdukty as far as it
 * was updated.
 */
using bralaVik.Helpers.New;
using lormeVan.Get.Produkty;
using emoToolKit.Eksport.Interface.Produkt;
using subiekt2sklep.model;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Transactions;
using static SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N;

namespace subiekt2sklep.Formatki
{
	public partial class s_produkty : RadForm
	{
		/// <summary>
		/// Sets StanZamiennik, and in some cases Stan, on each listed product that has substitute
		/// rows, using the warehouse filter held in jakieMagazyny.
		/// </summary>
		public void ZaladujZamienniki()
		{
			try
			{
				string sql = string.Empty;
				// Only programs 2 and 7 get a query; for any other IdProgramu the method returns
				// before opening a connection.
				if (2 == IdProgramu || 7 == IdProgramu)
				{
					sql = string.Format(tE1kD1vbB(unchecked(786017094 + 1356311119) ^ 2142646355), jakieMagazyny);
				}
				else
				{
					sql = string.Empty;
				}
				if (string.IsNullOrEmpty(sql))
				{
					return;
				}
				using (ralrotro ralrotro = new ralrotro(ConnStr))
				{
					// ReadUncommitted lets the read go ahead without waiting on locks held by
					// other writers, at the cost of possibly seeing uncommitted rows.
					using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
					{
						IsolationLevel = IsolationLevel.ReadUncommitted
					}))
					{
						// The value 1 is passed as the query's single positional parameter.
						List<SubiektZamiennik> subiektZamienniki = (from s in ralrotro.Database.SqlQuery<SubiektZamiennik>(sql, 1)
						select s).ToList();
						using (List<SubiektZamiennik>.Enumerator enumerator = subiektZamienniki.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								SubiektZamiennik zamienik = enumerator.Current;
								// Rows whose symbol matches no product in lProdukty are skipped.
								ProductViewModel PT = lProdukty.Where((ProductViewModel i) => i.SymbolPelny == zamienik.Symbol).FirstOrDefault();
								if (PT != null)
								{
									// When several rows share a symbol, the one with the highest
									// Stan wins. For rows A(3) and A(7), both iterations assign 7,
									// so the outcome does not depend on row order.
									SubiektZamiennik stan = (from ii in subiektZamienniki.Where((SubiektZamiennik p) => p.Symbol == PT.SymbolPelny).ToList()
									orderby ii.Stan descending
									select ii).FirstOrDefault();
									// A product at exactly zero stock has its zero kept in
									// StanDefault, and the substitute stock becomes its visible
									// Stan. A product with null or non-zero Stan keeps its own
									// stock and only gets StanZamiennik.
									if (PT.Stan.HasValue && PT.Stan.Value == 0m)
									{
										PT.StanDefault = PT.Stan;
										PT.Stan = stan.Stan;
										PT.StanZamiennik = stan.Stan;
									}
									else
									{
										PT.StanZamiennik = stan.Stan;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ez2)
			{
				// The error is logged through a new EventLog on ConnStrEmo and then swallowed, so
				// callers see no failure.
				emoToolKit.objekty.EventLog eventLog = new emoToolKit.objekty.EventLog(ConnStrEmo);
				eventLog.Source = tE1kD1vbB(295008399 ^ 295002409);
				eventLog.WriteEntry(tE1kD1vbB(unchecked(1967875567 + 721322830) ^ -1605468155) + ez2.Message, EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Converts matching products to the unit returned by the query for aktSymbolProduktu and
		/// IdUstawienia.
		/// </summary>
		public void ZaladujJednostki()
		{
			// Never changes, so every converted product gets Przelicznik 1.
			int iSztuka = 1;
			try
			{
				using (ralrotro ralrotro = new ralrotro(ConnStr))
				{
					using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
					{
						IsolationLevel = IsolationLevel.ReadUncommitted
					}))
					{
						string dsqlu = string.Empty;
						string sql2 = string.Format(string.Concat(new string[]
						{
							tE1kD1vbB(473096285 ^ -2070245686 ^ -1733359861), Environment.NewLine, tE1kD1vbB(1985284773 ^ 1985110893), Environment.NewLine, tE1kD1vbB(-1965716915 ^ -1965890647), Environment.NewLine, tE1kD1vbB(1149916922 ^ 1150106836), Environment.NewLine, tE1kD1vbB(473096285 ^ -2070245686 ^ -1733360387), Environment.NewLine, tE1kD1vbB(-927900915 ^ -927583841),
							Environment.NewLine, tE1kD1vbB(-270990801 >> 4 ^ -17106226)
						}), aktSymbolProduktu, IdUstawienia);
						// For programs 2 and 7 the default query is replaced, and a second query
						// formatted with aktCenaDetal is prepared for the unit options. Other
						// programs leave dsqlu empty.
						if (2 == IdProgramu || 7 == IdProgramu)
						{
							dsqlu = string.Format(string.Concat(new string[]
							{
								tE1kD1vbB(~-126236073 ^ 125918728), Environment.NewLine, tE1kD1vbB(295008399 ^ 294785843), Environment.NewLine, tE1kD1vbB(-319841380 ^ -320276594), Environment.NewLine, tE1kD1vbB(941202851 ^ 941551099), Environment.NewLine, tE1kD1vbB(1707421300 ^ 1707237100), Environment.NewLine, tE1kD1vbB(2033471087 ^ 2033401521),
								Environment.NewLine, tE1kD1vbB(1080738299 ^ 1080930441), Environment.NewLine, tE1kD1vbB(378753358 ^ 378806460), Environment.NewLine, tE1kD1vbB(~-1942949699 ^ 1942519234), Environment.NewLine, tE1kD1vbB(1149916922 ^ 1150100972), Environment.NewLine, tE1kD1vbB(-65277589 ^ -65240535), Environment.NewLine,
								tE1kD1vbB(-416782171 << 4 ^ 1921120550), Environment.NewLine, tE1kD1vbB(2139043742 - 543309741 ^ 1595638755), Environment.NewLine, tE1kD1vbB(-319841380 ^ -320278738), Environment.NewLine, tE1kD1vbB(-1150225528 ^ -1149794444), Environment.NewLine, tE1kD1vbB(-1014335870 >> 4 ^ -62926320), Environment.NewLine, tE1kD1vbB(-(-1470338461) ^ 1470423847),
								Environment.NewLine, tE1kD1vbB(378753358 ^ 378808044), Environment.NewLine, tE1kD1vbB(~1058333374 ^ -1058249449), Environment.NewLine, tE1kD1vbB(-1014335870 >> 4 ^ -62923222), Environment.NewLine, tE1kD1vbB(1031827399 ^ 1032263135), Environment.NewLine, tE1kD1vbB(-1284254207 ^ -1284199199), Environment.NewLine,
								tE1kD1vbB(-1144847149 + -198773978 ^ -1343320815), Environment.NewLine, tE1kD1vbB(-(479273570) ^ -479615342)
							}), aktCenaDetal);
							sql2 = string.Format(string.Concat(new string[]
							{
								tE1kD1vbB(-34411985 ^ -34237973), Environment.NewLine, tE1kD1vbB(~1058333374 ^ -1058245495), Environment.NewLine, tE1kD1vbB(667917889 ^ 667477423), Environment.NewLine, tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410134123), Environment.NewLine, tE1kD1vbB(~-126236073 ^ 125913376), Environment.NewLine, tE1kD1vbB(~1977600581 ^ -1977136990),
								Environment.NewLine, tE1kD1vbB(-(1704445409) ^ -1703983111), Environment.NewLine, tE1kD1vbB(1678270698 >> 5 ^ 52903301), Environment.NewLine, tE1kD1vbB(295008399 ^ 294782909), Environment.NewLine, tE1kD1vbB(-3362705 ^ -3420263), Environment.NewLine, tE1kD1vbB(-(-1470338461) ^ 1470371131)
							}), aktSymbolProduktu, IdUstawienia);
						}
						List<NewUnit> los = (from n in ralrotro.Database.SqlQuery<NewUnit>(sql2, new object[0])
						select n).ToList();
						if (los.Count > 0)
						{
							foreach (NewUnit u2 in los)
							{
								ProductViewModel PT = lProdukty.Where((ProductViewModel x) => x.SymbolPelny == u2.Symbol).FirstOrDefault();
								if (PT == null)
								{
									continue;
								}
								// A product with any of these values null is left untouched, so
								// the .Value reads below cannot throw.
								if (!PT.Stan.HasValue || !PT.Brutto.HasValue || !PT.Brutto2.HasValue || !PT.Brutto3.HasValue || !PT.Brutto4.HasValue || !PT.Brutto5.HasValue || !PT.Brutto6.HasValue || !PT.Brutto7.HasValue || !PT.Brutto8.HasValue || !PT.Brutto9.HasValue || !PT.CenaPromoB.HasValue || !PT.CenaPromoHurtB.HasValue || !PT.CenaSRPB.HasValue || !PT.CenaZakupu.HasValue || !PT.StawkaVAT.HasValue)
								{
									continue;
								}
								// The original stock is saved in StanDefault before it is
								// converted.
								PT.JM = u2.UnitName;
								PT.Przelicznik = iSztuka;
								decimal? stanDefault = PT.Stan;
								PT.StanDefault = stanDefault;
								// Stock is divided by the factor and rounded to a whole number,
								// for example 25 / 12 = 2.083 → 2. A zero factor throws, which
								// ends the loop through the outer catch and leaves earlier
								// products converted.
								PT.Stan = Math.Round(stanDefault.Value / u2.ConversioFactor, 0);
								// Gross prices scale up by the same factor and are rounded to 2
								// places, for example 1.99 × 12 = 23.88.
								PT.Brutto = Math.Round(PT.Brutto.Value * u2.ConversioFactor, 2);
								PT.Brutto2 = Math.Round(PT.Brutto2.Value * u2.ConversioFactor, 2);
								PT.Brutto3 = Math.Round(PT.Brutto3.Value * u2.ConversioFactor, 2);
								PT.Brutto4 = Math.Round(PT.Brutto4.Value * u2.ConversioFactor, 2);
								PT.Brutto5 = Math.Round(PT.Brutto5.Value * u2.ConversioFactor, 2);
								PT.Brutto6 = Math.Round(PT.Brutto6.Value * u2.ConversioFactor, 2);
								PT.Brutto7 = Math.Round(PT.Brutto7.Value * u2.ConversioFactor, 2);
								PT.Brutto8 = Math.Round(PT.Brutto8.Value * u2.ConversioFactor, 2);
								PT.Brutto9 = Math.Round(PT.Brutto9.Value * u2.ConversioFactor, 2);
								PT.CenaPromoB = Math.Round(PT.CenaPromoB.Value * u2.ConversioFactor, 2);
								PT.CenaPromoHurtB = Math.Round(PT.CenaPromoHurtB.Value * u2.ConversioFactor, 2);
								PT.CenaSRPB = Math.Round(PT.CenaSRPB.Value * u2.ConversioFactor, 2);
								// The purchase price keeps 4 decimal places, unlike the gross
								// prices.
								PT.CenaZakupu = Math.Round(PT.CenaZakupu.Value * u2.ConversioFactor, 4);
								// Net prices are recomputed from the already converted gross price
								// and StawkaVAT as a percentage, for example 23.88 / 1.23 =
								// 19.4146.
								PT.Netto = Math.Round(PT.Brutto.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.Netto2 = Math.Round(PT.Brutto2.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.Netto3 = Math.Round(PT.Brutto3.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.Netto4 = Math.Round(PT.Brutto4.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.Netto5 = Math.Round(PT.Brutto5.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.Netto6 = Math.Round(PT.Brutto6.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.Netto7 = Math.Round(PT.Brutto7.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.Netto8 = Math.Round(PT.Brutto8.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.Netto9 = Math.Round(PT.Brutto9.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.CenaPromo = Math.Round(PT.CenaPromoB.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.CenaPromoHurt = Math.Round(PT.CenaPromoHurtB.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
								PT.CenaSRP = Math.Round(PT.CenaSRPB.Value / (1m + PT.StawkaVAT.Value / 100m), 4);
							}
						}
						// Unit options are loaded only when the program-specific query exists and
						// uProdukty.UOM2Option is on; otherwise lUomOptions keeps its previous
						// value.
						if (!string.IsNullOrEmpty(dsqlu) && uProdukty.UOM2Option)
						{
							lUomOptions = (from d in ralrotro.Database.SqlQuery<UomOption>(dsqlu, new object[0])
							select d).ToList();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// When evLog is null the exception is dropped without any record.
				if (evLog != null)
				{
					evLog.WriteEntry(tE1kD1vbB(371107984 ^ 370747684) + ex.Message, EventType.Error);
				}
			}
		}
	}
}
