/*
 * Fills in delivery-time (availability) fields on export products and handles callbacks from shop
 * export operations. ExportStanyCzasy, started from the sendStanyProduktow_DoWork background
 * worker, reads the shop's czas_realizacji rules and the sl_czas_realizacji dictionary. It edits
 * the ProductViewModel objects of lProdukty in place, then copies a variant's times to its parent
 * products. Add builds a renamed copy of a product. Each callback acts only on ResultStatus.OK,
 * uses shared form state (lProdukty, lStany, IdUstawienia) and static logging state on Eksport,
 * and reports exceptions through u_mailing and SaveLogException instead of rethrowing them.
 */
using emoCommon;
using lormeVan.Get.Produkty;
using emoToolKit;
using emoToolKit.ExtensionMethods;
using emoToolKit.Eksport.Interface;
using emoToolKit.Eksport.Interface.Produkt;
using HtmlAgilityPack;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using static subiekt2sklep.Formatki.Subiekt.sub_stany;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Cells;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.Export.ExportRenderer;
using Timer = System.Threading.Timer;
namespace subiekt2sklep.Formatki
{
	public partial class s_produkty : RadForm
	{
		/// <summary>
		/// Sets delivery times from the rules of shop idUstawienia. When any rule has czasr_Typ 1,
		/// only the rule loop runs. Otherwise, when a rule has type 2, values come from the
		/// ExportCzasRealizacji entries of lStany. A null or empty product list ends the method
		/// right after progress 0 is reported. Products are changed in place, so callers see the
		/// results in the list they passed.
		/// </summary>
		private static void ExportStanyCzasy(BackgroundWorker sender, List<ProductViewModel> products, List<ExportStany> lStany, int idUstawienia, bralaVik.Rejestry.Helpers.Produkty uProdukty, bralaVik.Rejestry.Helpers.Webserwis uWebserwis, string ConnStrEmo)
		{
			// BackgroundWorker.ReportProgress throws InvalidOperationException unless the worker
			// has WorkerReportsProgress set.
			sender.ReportProgress(0, "");
			bool brakProduktow = products == null || products.Count == 0;
			if (!brakProduktow)
			{
				List<czas_realizacji> lCzasDostepnosc;
				List<sl_czas_realizacji> lCzasRealizacji;
				// Both tables are read into lists in one short-lived context, so the loops below
				// query memory only. Rules come ordered by czasr_Kolejnosc, and the later OrderBy
				// on czasr_Typ is stable, so that order still decides ties within a type.
				using (ralrotro dbemo = new ralrotro(ConnStrEmo))
				{
					lCzasDostepnosc = dbemo.Database.SqlQuery<czas_realizacji>("SELECT * FROM czas_realizacji WHERE czasr_Sklep = @p0 ORDER BY czasr_Kolejnosc", idUstawienia).ToList();
					lCzasRealizacji = dbemo.Database.SqlQuery<sl_czas_realizacji>("SELECT * FROM sl_czas_realizacji WHERE scr_SklepId = @p0", idUstawienia).ToList();
				}
				// Only stock entries that are ExportCzasRealizacji carry ready-made times; they
				// are used by the type-2 branch further down.
				List<ExportCzasRealizacji> lStanyCzas = lStany.OfType<ExportCzasRealizacji>().ToList();
				// Set of rule types present; null types are added as well, but only 1 and 2 are
				// tested below.
				HashSet<int?> typeDostepnosc = new HashSet<int?>();
				foreach (czas_realizacji item in lCzasDostepnosc)
				{
					int? typ = item.czasr_Typ;
					typeDostepnosc.Add(typ);
				}
				// Split with ChunkBy(4000); the cast select just copies the references into a new
				// list.
				List<List<ProductViewModel>> chunkedProducts = (from products1 in products
				select (ProductViewModel)products1).ToList().ChunkBy(4000);
				for (int z = 0; z < chunkedProducts.Count; z++)
				{
					// Copies the loop index so the delegate captures this iteration's value rather
					// than the shared z.
					int currentIndex = z;
					// Only one action is passed and parallelism is capped at 1, so Parallel.Invoke
					// returns only after this chunk is done and chunks are handled one after
					// another.
					Parallel.Invoke(new ParallelOptions
					{
						MaxDegreeOfParallelism = 1
					}, delegate()
					{
						foreach (ProductViewModel p in chunkedProducts[currentIndex])
						{
							// With a type-1 rule present, every product goes through the rule
							// loop, and the continue at its end skips the type-2 branch even when
							// type-2 rules also exist.
							bool flag4 = typeDostepnosc.Contains(new int?(1));
							if (flag4)
							{
								// Rules with a null type are dropped. The rest run ordered by
								// type, so all type-1 (supplier) rules are tried before type-2
								// (warehouse) ones.
								foreach (czas_realizacji czas in from x in lCzasDostepnosc
								where x.czasr_Typ != null
								orderby x.czasr_Typ
								select x)
								{
									// The ids are nullable, so a null id makes this false. The
									// remaining rules are skipped only when IdCzasIsSettings is
									// set and an id is not 0; even when they are not skipped, both
									// cases change nothing while IdCzasIsSettings is true.
									bool flag6 = p.IdCzasJest == 0 && p.IdCzasNieMa == 0;
									if (!flag6)
									{
										bool flag7 = p.IdCzasIsSettings;
										if (flag7)
										{
											continue;
										}
									}
									int? typ2 = czas.czasr_Typ;
									if (typ2 != null)
									{
										switch (typ2.GetValueOrDefault())
										{
										// Supplier rule: matches when czasr_Dostepnosc equals the
										// product's Dostawca after trimming and lowercasing, e.g.
										// " ABC " matches "abc". The query also filters on this
										// rule's own czasr_Id.
										case 1:
										{
											czas_realizacji dostawcaCzas = (from x in lCzasDostepnosc
											where x.czasr_Id == czas.czasr_Id && x.czasr_Dostepnosc.Trim().ToLower() == p.Dostawca.Trim().ToLower()
											select x).FirstOrDefault<czas_realizacji>();
											bool flag8 = dostawcaCzas != null && !p.IdCzasIsSettings;
											if (flag8)
											{
												// czasr_Niema and czasr_Jest point to scr_Id in the
												// dictionary. A missing entry leaves that name and
												// id unchanged, while the values and the
												// IdCzasIsSettings flag are set anyway.
												sl_czas_realizacji czasNiema = (from x in lCzasRealizacji
												where x.scr_Id == dostawcaCzas.czasr_Niema
												select x).FirstOrDefault<sl_czas_realizacji>();
												sl_czas_realizacji czasJest = (from x in lCzasRealizacji
												where x.scr_Id == dostawcaCzas.czasr_Jest
												select x).FirstOrDefault<sl_czas_realizacji>();
												bool flag9 = czasNiema != null;
												if (flag9)
												{
													p.CzasNiedostepny = czasNiema.scr_Nazwa;
													// The id stored on the product is scr_SklepId, not
													// scr_Id.
													p.IdCzasNieMa = czasNiema.scr_SklepId;
												}
												bool flag10 = czasJest != null;
												if (flag10)
												{
													p.CzasDostepny = czasJest.scr_Nazwa;
													p.IdCzasJest = czasJest.scr_SklepId;
												}
												p.CzasWartoscDostepny = dostawcaCzas.czasr_WartoscJest;
												p.CzasWartoscNiedostepny = dostawcaCzas.czasr_WartoscNieMa;
												// Marks the product as settled, so no later rule of
												// either type changes it.
												p.IdCzasIsSettings = true;
											}
											break;
										}
										// Warehouse rule: czasr_Dostepnosc is compared,
										// case-sensitively, with NazwaMagazynu of this product's
										// stock entries.
										case 2:
										{
											bool flag11 = !p.IdCzasIsSettings;
											if (flag11)
											{
												// Stock rows of this symbol in the rule's warehouse,
												// highest Stan first.
												List<ExportStany> eList = (from x in lStany
												where x.Symbol == p.Symbol && x.NazwaMagazynu == czas.czasr_Dostepnosc
												select x).ToList().OrderByDescending((ExportStany x) => x.Stan).ToList<ExportStany>();
												// Each stock row is paired with every rule that
												// names the same warehouse, then ordered by rule
												// type. The stable sort keeps the highest Stan first
												// within a type. Example: rows with Stan 5 and 2 and
												// one type-2 rule give the pairs (5, rule) then (2,
												// rule).
												List<(ExportStany first, czas_realizacji czas)> mag_stan = (from s in eList
												join d in lCzasDostepnosc on s.NazwaMagazynu equals d.czasr_Dostepnosc
												select (
													first: s,
													czas: d
												) into sc
												orderby sc.czas.czasr_Typ
												select sc).ToList<(ExportStany first, czas_realizacji czas)>();
												// IdCzasIsSettings is set only when the type-ordered
												// join found pairs.
												bool flag12 = mag_stan.Count == 0;
												if (flag12)
												{
													mag_stan = (from s in eList
													join d in lCzasDostepnosc on s.NazwaMagazynu equals d.czasr_Dostepnosc
													select (
														first: s,
														czas: d
													) into sc
													orderby sc.first.Id
													select sc).ToList<(ExportStany first, czas_realizacji czas)>();
												}
												else
												{
													p.IdCzasIsSettings = true;
												}
												bool flag13 = mag_stan.Count > 0;
												if (flag13)
												{
													// Only the first pair is applied, because the break
													// ends the loop: lowest rule type, then highest
													// Stan. Its rule, mag.czas, can differ from czas
													// when several rules name the same warehouse.
													foreach ((ExportStany first, czas_realizacji czas) mag in mag_stan)
													{
														sl_czas_realizacji czasNiema2 = (from x in lCzasRealizacji
														where x.scr_Id == mag.czas.czasr_Niema
														select x).FirstOrDefault<sl_czas_realizacji>();
														sl_czas_realizacji czasJest2 = (from x in lCzasRealizacji
														where x.scr_Id == mag.czas.czasr_Jest
														select x).FirstOrDefault<sl_czas_realizacji>();
														bool flag14 = czasNiema2 != null;
														if (flag14)
														{
															p.CzasNiedostepny = czasNiema2.scr_Nazwa;
															p.IdCzasNieMa = czasNiema2.scr_SklepId;
														}
														bool flag15 = czasJest2 != null;
														if (flag15)
														{
															p.CzasDostepny = czasJest2.scr_Nazwa;
															p.IdCzasJest = czasJest2.scr_SklepId;
														}
														p.CzasWartoscDostepny = mag.czas.czasr_WartoscJest;
														p.CzasWartoscNiedostepny = mag.czas.czasr_WartoscNieMa;
														break;
													}
												}
											}
											break;
										}
										}
									}
								}
								continue;
							}
							// Reached only when no rule has type 1.
							bool flag16 = typeDostepnosc.Contains(new int?(2));
							if (flag16)
							{
								// This product's in-stock time entries, highest Sort first.
								List<ExportCzasRealizacji> listaCzas = (from x in lStanyCzas
								where x.Symbol == p.Symbol && x.Stan > 0M
								orderby x.Sort descending
								select x).ToList<ExportCzasRealizacji>();
								bool flag17 = listaCzas.Count == 0;
								if (flag17)
								{
									// The fallback takes every time entry of lStany, whatever its
									// symbol, ordered by Sort ascending.
									listaCzas = (from x in lStanyCzas
									orderby x.Sort
									select x).ToList<ExportCzasRealizacji>();
								}
								bool flag18 = listaCzas.Count > 0;
								if (flag18)
								{
									// Each entry overwrites the previous one, so the last in the
									// list wins: the lowest Sort among in-stock entries, or the
									// highest Sort in the fallback. Example: in-stock entries with
									// Sort 3 and 1 are visited as 3 then 1, leaving the values
									// from Sort 1.
									foreach (ExportCzasRealizacji item2 in listaCzas)
									{
										p.CzasDostepny = item2.CzasDostepny;
										p.IdCzasJest = new int?(item2.IdCzasJest);
										p.HourNoQty = item2.HourNoQty;
										p.HourQty = item2.HourQty;
										p.CzasNiedostepny = item2.CzasNiedostepny;
										p.IdCzasNieMa = new int?(item2.IdCzasNieMa);
										// The description depends on this product's own Stan, not
										// on the Stan of the matching entry.
										p.OpisDostepnosci = ((p.Stan > 0m) ? item2.OpisDostepnosciJest : item2.OpisDostepnosciNieMa);
									}
								}
							}
						}
					});
					// Runs after every chunk and over the whole product list, not just the chunk,
					// so parents are refreshed once per chunk. Only variants with a non-empty
					// Parent and IdCzasJest above 0 (null fails) pass their times to products
					// whose Symbol equals that Parent, compared case-sensitively.
					foreach (ProductViewModel prodWariant in from x in products
					where !string.IsNullOrEmpty(x.Parent) && x.IdCzasJest > 0
					select x)
					{
						List<ProductViewModel> produktyGlowne = (from a in products
						where a.Symbol == prodWariant.Parent
						select a).ToList<ProductViewModel>();
						bool flag2 = produktyGlowne.Count == 0;
						if (!flag2)
						{
							// This selects the main products whose symbol is the source variant's
							// parent. When several variants of one parent qualify, the last one
							// processed determines the values the main product keeps.
							List<ProductViewModel> warianty = (from a in products
							where a.Symbol == prodWariant.Parent
							select a).ToList<ProductViewModel>();
							bool flag3 = warianty.Count > 0;
							if (flag3)
							{
								foreach (ProductViewModel prodGlowny in warianty)
								{
									// Only names, values and ids are copied; the parent's HourQty,
									// HourNoQty, OpisDostepnosci and IdCzasIsSettings stay as they
									// are.
									prodGlowny.CzasDostepny = prodWariant.CzasDostepny;
									prodGlowny.CzasNiedostepny = prodWariant.CzasNiedostepny;
									prodGlowny.CzasWartoscDostepny = prodWariant.CzasWartoscDostepny;
									prodGlowny.CzasWartoscNiedostepny = prodWariant.CzasWartoscNiedostepny;
									prodGlowny.IdCzasJest = prodWariant.IdCzasJest;
									prodGlowny.IdCzasNieMa = prodWariant.IdCzasNieMa;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends to productsAdd a copy of product whose Symbol and Nazwa get addSKU and addName
		/// appended; a null suffix leaves the text unchanged. Values are assigned as they are, so
		/// any reference-typed properties are shared with the source. Properties left out of the
		/// initializer, such as IdCzasIsSettings, HourQty and HourNoQty, keep the defaults of a new
		/// ProductViewModel.
		/// </summary>
		private static void Add(ref List<ProductViewModel> productsAdd, ProductViewModel product, string addSKU, string addName)
		{
			productsAdd.Add(new ProductViewModel
			{
				ERPType = product.ERPType,
				Symbol = product.Symbol + addSKU,
				Aktualizacja = product.Aktualizacja,
				Atrybut = product.Atrybut,
				Atrybut10 = product.Atrybut10,
				Atrybut11 = product.Atrybut11,
				Atrybut12 = product.Atrybut12,
				Atrybut2 = product.Atrybut2,
				Atrybut3 = product.Atrybut3,
				Atrybut4 = product.Atrybut4,
				Atrybut5 = product.Atrybut5,
				Atrybut6 = product.Atrybut6,
				Atrybut7 = product.Atrybut7,
				Atrybut8 = product.Atrybut8,
				Atrybut9 = product.Atrybut9,
				AtrybutId = product.AtrybutId,
				BestSeller = product.BestSeller,
				Brutto = product.Brutto,
				Brutto2 = product.Brutto2,
				Brutto3 = product.Brutto3,
				Brutto4 = product.Brutto4,
				Brutto5 = product.Brutto5,
				Brutto6 = product.Brutto6,
				Brutto7 = product.Brutto7,
				Brutto8 = product.Brutto8,
				Brutto9 = product.Brutto9,
				Cechy = product.Cechy,
				CenaAktualizacji = product.CenaAktualizacji,
				CenaJednostkowa = product.CenaJednostkowa,
				CenaPromo = product.CenaPromo,
				CenaPromoB = product.CenaPromoB,
				CenaPromoHurt = product.CenaPromoHurt,
				CenaPromoHurtB = product.CenaPromoHurtB,
				CenaSRP = product.CenaSRP,
				CenaSRPB = product.CenaSRPB,
				CenaZakupu = product.CenaZakupu,
				CodeCN = product.CodeCN,
				CountryOfOrigin = product.CountryOfOrigin,
				CzasDostepny = product.CzasDostepny,
				CzasNiedostepny = product.CzasNiedostepny,
				CzasWartoscDostepny = product.CzasWartoscDostepny,
				CzasWartoscNiedostepny = product.CzasWartoscNiedostepny,
				DataPromocji = product.DataPromocji,
				DataPromocjiHurt = product.DataPromocjiHurt,
				Dostawa = product.Dostawa,
				DostawaGratis = product.DostawaGratis,
				Dostawca = product.Dostawca,
				Eksport = product.Eksport,
				Flaga = product.Flaga,
				FlagaWartosc = product.FlagaWartosc,
				Gabaryt = product.Gabaryt,
				Glebokosc = product.Glebokosc,
				Grupa = product.Grupa,
				Id = product.Id,
				IdCzasJest = product.IdCzasJest,
				IdCzasNieMa = product.IdCzasNieMa,
				IdP = product.IdP,
				IloscAktualizacji = product.IloscAktualizacji,
				InneZdjecie = product.InneZdjecie,
				JM = product.JM,
				KodKreskowy = product.KodKreskowy,
				Lokalizacja = product.Lokalizacja,
				LP = product.LP,
				MetaDescription = product.MetaDescription,
				MetaKeywords = product.MetaKeywords,
				MetaTitle = product.MetaTitle,
				MiaraCenyJednostkowej = product.MiaraCenyJednostkowej,
				MinimalnaIlosc = product.MinimalnaIlosc,
				Nazwa = product.Nazwa + addName,
				NazwaGrupy = product.NazwaGrupy,
				Negocjacja = product.Negocjacja,
				NegocjacjaCeny = product.NegocjacjaCeny,
				Netto = product.Netto,
				Netto2 = product.Netto2,
				Netto3 = product.Netto3,
				Netto4 = product.Netto4,
				Netto5 = product.Netto5,
				Netto6 = product.Netto6,
				Netto7 = product.Netto7,
				Netto8 = product.Netto8,
				Netto9 = product.Netto9,
				Nowosc = product.Nowosc,
				NumerDostawcy = product.NumerDostawcy,
				Opis = product.Opis,
				OpisDostepnosci = product.OpisDostepnosci,
				OtherSKU = product.OtherSKU,
				Parent = product.Parent,
				PKWIU = product.PKWIU,
				Producent = product.Producent,
				ProducentId = product.ProducentId,
				Promocja = product.Promocja,
				PromocjaHurt = product.PromocjaHurt,
				PrzelicznikCenyJednostkowej = product.PrzelicznikCenyJednostkowej,
				pskId = product.pskId,
				Rezerwacja = product.Rezerwacja,
				Roznica = product.Roznica,
				SklepId = product.SklepId,
				Skrot = product.Skrot,
				SposobLiczeniaKompletow = product.SposobLiczeniaKompletow,
				Stan = product.Stan,
				StanDefault = product.StanDefault,
				StanKomplet = product.StanKomplet,
				StanPole = product.StanPole,
				StanSkladniki = product.StanSkladniki,
				StanZamiennik = product.StanZamiennik,
				Start = product.Start,
				StawkaVAT = product.StawkaVAT,
				StawkaVATZakupu = product.StawkaVATZakupu,
				SymbolVAT = product.SymbolVAT,
				SymbolVATZakupu = product.SymbolVATZakupu,
				Szerokosc = product.Szerokosc,
				Tag = product.Tag,
				Typ = product.Typ,
				Ukryty = product.Ukryty,
				Url = product.Url,
				Uwagi = product.Uwagi,
				Waga = product.Waga,
				Waluta = product.Waluta,
				Waluta2 = product.Waluta2,
				Waluta3 = product.Waluta3,
				Waluta4 = product.Waluta4,
				Waluta5 = product.Waluta5,
				Waluta6 = product.Waluta6,
				Waluta7 = product.Waluta7,
				Waluta8 = product.Waluta8,
				Waluta9 = product.Waluta9,
				Wartosc = product.Wartosc,
				Wartosc10 = product.Wartosc10,
				Wartosc11 = product.Wartosc11,
				Wartosc12 = product.Wartosc12,
				Wartosc2 = product.Wartosc2,
				Wartosc3 = product.Wartosc3,
				Wartosc4 = product.Wartosc4,
				Wartosc5 = product.Wartosc5,
				Wartosc6 = product.Wartosc6,
				Wartosc7 = product.Wartosc7,
				Wartosc8 = product.Wartosc8,
				Wartosc9 = product.Wartosc9,
				Wirtualny = product.Wirtualny,
				WSklepie = product.WSklepie,
				WyborSpedytora = product.WyborSpedytora,
				Wyprzedaz = product.Wyprzedaz,
				Wysokosc = product.Wysokosc,
				Zapowiedz = product.Zapowiedz
			});
		}

		/// <summary>
		/// Promotion callback: on OK, collects every product in lProdukty whose IdP equals dr.Towar
		/// and passes them to the static SetPromocja overload, even when the list is empty. Other
		/// results do nothing.
		/// </summary>
		private void SetPromocja(ResultStatus result, NowaPromocja dr)
		{
			try
			{
				bool flag = result == ResultStatus.OK;
				if (flag)
				{
					List<ProductViewModel> products = (from a in this.lProdukty
					where a.IdP == dr.Towar
					select a).ToList<ProductViewModel>();
					s_produkty.SetPromocja(result, products);
				}
			}
			catch (Exception ex)
			{
				// Failures are reported, not rethrown: a debug mail with the wrapped message, a
				// logged exception, then a second debug mail with the raw exception.
				ExceptionMessages ems = new ExceptionMessages("SetPromocja", ex);
				u_mailing.SendDebug(emoCommon.ProcessContext.ServerAddress, ems);
				emoToolKit.Eksport.Interface.Eksport.SaveLogException(ex, 0, "");
				u_mailing.SendDebug(emoCommon.ProcessContext.ServerAddress, ex);
			}
		}

		/// <summary>
		/// Stock callback: acts on OK only when lStany has an Eksport entry with dr's Symbol and
		/// AtrybutId. It then writes both logs with an empty message and the numeric result, and
		/// clears LastResultsLoggingStateImport.
		/// </summary>
		private void SetStan(ResultStatus result, ExportStany dr)
		{
			try
			{
				bool flag = result == ResultStatus.OK;
				if (flag)
				{
					bool flag2 = (from a in this.lStany
					where a.Eksport && a.Symbol == dr.Symbol && a.AtrybutId == dr.AtrybutId
					select a).ToList<ExportStany>().Count > 0;
					if (flag2)
					{
						emoToolKit.Eksport.Interface.Eksport.SaveLogDotnetNuke("", (int)result);
						emoToolKit.Eksport.Interface.Eksport.SaveLog("", (int)result);
						emoToolKit.Eksport.Interface.Eksport.LastResultsLoggingStateImport = "";
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessages ems = new ExceptionMessages("SetStan", ex);
				u_mailing.SendDebug(emoCommon.ProcessContext.ServerAddress, ems);
				emoToolKit.Eksport.Interface.Eksport.SaveLogException(ex, 0, "");
				u_mailing.SendDebug(emoCommon.ProcessContext.ServerAddress, ex);
			}
		}

		/// <summary>
		/// DoWork handler, so ExportStanyCzasy runs on the worker thread and edits lProdukty there.
		/// With SendStanyProduktow false, the work ends at once and nothing is changed.
		/// </summary>
		private void sendStanyProduktow_DoWork(object sender, DoWorkEventArgs e)
		{
			if (this.SendStanyProduktow)
			{
				BackgroundWorker _sender = (BackgroundWorker)sender;
				s_produkty.ExportStanyCzasy(_sender, this.lProdukty, this.lStany, this.IdUstawienia, this.uProdukty, this.uWebserwis, this.ConnStrEmo);
			}
		}

		/// <summary>
		/// Product-import callback: on OK with non-empty LastResultsLoggingProductImport, it marks
		/// products as in the shop (WSklepie true), updates the last export of this setting and
		/// saves the results text. Empty results return before any product is marked.
		/// </summary>
		private void importProductsPart(ResultStatus result)
		{
			try
			{
				bool flag = result == ResultStatus.OK;
				if (flag)
				{
					string results = emoToolKit.Eksport.Interface.Eksport.LastResultsLoggingProductImport;
					bool flag2 = string.IsNullOrEmpty(results);
					if (flag2)
					{
						return;
					}
					foreach (ProductViewModel dr in this.lProdukty)
					{
						string sym = dr.Symbol;
						// The lookup is case-insensitive and returns the first product with that
						// symbol, so only the first of each symbol group is marked. Example:
						// symbols "AB" then "ab" both resolve to "AB", and the "ab" product keeps
						// its WSklepie value.
						ProductViewModel first = this.lProdukty.FirstOrDefault((ProductViewModel p) => string.Equals(p.Symbol, sym, StringComparison.OrdinalIgnoreCase));
						first.WSklepie = true;
					}
					UpdateLastExportById(this.IdUstawienia);
					emoToolKit.Eksport.Interface.Eksport.SaveLog(results);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessages ems = new ExceptionMessages("importProductsPart", ex);
				u_mailing.SendDebug(emoCommon.ProcessContext.ServerAddress, ems);
				emoToolKit.Eksport.Interface.Eksport.SaveLogException(ex, 0, "");
				u_mailing.SendDebug(emoCommon.ProcessContext.ServerAddress, ex);
			}
		}

		/// <summary>
		/// Same flow as importProductsPart, but it sets WSklepie false and edits the results text
		/// before saving it.
		/// </summary>
		private void importProductsPartWait(ResultStatus result)
		{
			try
			{
				bool flag = result == ResultStatus.OK;
				if (flag)
				{
					string results = emoToolKit.Eksport.Interface.Eksport.LastResultsLoggingProductImport;
					bool flag2 = string.IsNullOrEmpty(results);
					if (!flag2)
					{
						// Both the bare and the quoted-key spelling of a null shopStatus are
						// replaced with 2, and only when a comma follows. The change affects only
						// the saved log text.
						results = results.Replace("shopStatus: null,", "shopStatus: 2,");
						results = results.Replace("\"shopStatus\": null,", "\"shopStatus\": 2,");
						foreach (ProductViewModel dr in this.lProdukty)
						{
							string sym = dr.Symbol;
							ProductViewModel first = this.lProdukty.FirstOrDefault((ProductViewModel p) => string.Equals(p.Symbol, sym, StringComparison.OrdinalIgnoreCase));
							first.WSklepie = false;
						}
						UpdateLastExportById(this.IdUstawienia);
						emoToolKit.Eksport.Interface.Eksport.SaveLog(results);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessages ems = new ExceptionMessages("importProductsPartWait", ex);
				u_mailing.SendDebug(emoCommon.ProcessContext.ServerAddress, ems);
				emoToolKit.Eksport.Interface.Eksport.SaveLogException(ex, 0, "");
				u_mailing.SendDebug(emoCommon.ProcessContext.ServerAddress, ex);
			}
		}
	}
}
