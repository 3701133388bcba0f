/*
 * Loads variant rows from the database and uses them to turn the flat product list lProdukty into
 * parent products with attribute-carrying variants. Each row carries a parent symbol, an attribute
 * name and value, and shop ids. First, for every distinct parent symbol, one matching product is
 * taken out of the list. Then each group of rows fills up to twelve attribute slots on one variant
 * product and, where no parent exists yet, adds a parent built as a copy of that variant. Finally,
 * each parent created in this call gets its stock, price and description from its variants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Transactions;
using System.Windows.Forms;
using System.Xml.Serialization;
using AllegroDescriptionEditor;
using HtmlAgilityPack;
using Newtonsoft.Json;
using SG9KiyIbtdgGDf12qr;
using bralaVik.Helpers.New;
using lormeVan.Get.Produkty;
using emoToolKit.objekty;
using subiekt2sklep.Formatki;
using subiekt2sklep.model;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
	public partial class s_produkty : RadForm
	{
		/// <summary>
		/// Works in place on the shared lProdukty list and also sets isAttributeERP and
		/// visibleVariant. It returns nothing, and every error ends up in the catch block, so a
		/// caller can't tell whether the pass finished. The passes must run in this order: parents
		/// are created in the second pass, and only the third pass can total their variants.
		/// </summary>
		public void SubiektAtrybuty()
		{
			try
			{
				// Two query texts come from the string table. The one used when IdProgramu is 2 or
				// 7 differs from the one used for every other program. IdUstawienia and
				// MarketPlaceId are placed into the query with string.Format, so the query text
				// must contain matching placeholders.
				string format = string.Empty;
				if (IdProgramu == 2 || 7 == IdProgramu)
				{
					format = string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-34411985 ^ -34227795), IdUstawienia, MarketPlaceId);
				}
				else
				{
					format = string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1461349054 ^ 1461532200), IdUstawienia, MarketPlaceId);
				}
				// Holds the symbols of the parents added by this call. The last loop uses it, so
				// parents that were already in lProdukty never get their stock or price
				// recalculated.
				List<string> list = new List<string>();
				using subiekt2sklep.model.ralrotro ralrotro = new subiekt2sklep.model.ralrotro(ConnStr);
				using TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
				{
					IsolationLevel = IsolationLevel.ReadUncommitted
				});
				// Runs the raw query through the context's Database.SqlQuery, which maps result
				// columns to SubiektWariant properties by name and passes 1 as the only parameter.
				// ToList reads every row at once, inside the read-uncommitted scope. The scope is
				// never completed, and that costs nothing because only reads happen here. Both the
				// scope and the context are disposed when the try block ends.
				List<SubiektWariant> warianty = ralrotro.Database.SqlQuery<SubiektWariant>(format, 1).ToList();
				if (warianty.Count() > 0)
				{
					// Set only when there are rows. An empty result leaves the flag as it was
					// before the call and doesn't reset it to false.
					isAttributeERP = true;
					// First pass. For each distinct ParentSymbol, only the first product that
					// JestModelem accepts is removed, so any further matches stay in the list.
					// Once the item is removed, later lookups for that symbol won't find it.
					foreach (string symbolRodzica in (from t in warianty
						group t by t.ParentSymbol into p
						select p.Key).ToList())
					{
						SzukanieModelu lambdaClass = new SzukanieModelu();
						lambdaClass.checkModel = symbolRodzica;
						ProductViewModel item = lProdukty.Where(lambdaClass.JestModelem).FirstOrDefault();
						if (item != null)
						{
							lProdukty.Remove(item);
							// Logging is optional: with no evLog the removal still happens, just
							// silently.
							if (evLog != null)
							{
								evLog.WriteEntry(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-3362705 ^ -3419125), item.Symbol), EventType.Information);
							}
						}
					}
				}
				// Second pass over the same groups. When warianty is empty there are no groups, and
				// the loops below do nothing.
				foreach (IGrouping<string, SubiektWariant> grupa in from t in warianty
					group t by t.ParentSymbol)
				{
					GrupaWariantow lambdaClass2 = new GrupaWariantow();
					lambdaClass2.grupa = grupa;
					// pozycja is the position of the row within its group and picks the attribute
					// slot. Position 0 goes to Atrybut/Wartosc, position 1 to Atrybut2/Wartosc2,
					// and so on up to position 11 for Atrybut12/Wartosc12. Rows after the twelfth
					// match no case, so pozycja still grows but nothing is written for them.
					int pozycja = 0;
					// The variant that will receive the group's attributes. If JestWariantemGrupy
					// finds no product, the whole group is skipped, so no attributes are written
					// and no parent is created for that symbol.
					ProductViewModel productViewModel = lProdukty.Where(lambdaClass2.JestWariantemGrupy).FirstOrDefault();
					if (productViewModel == null)
					{
						continue;
					}
					// The rows come from filtering the full warianty list with NalezyDoGrupy, not
					// from enumerating grupa directly. Their order, and so the slot each row lands
					// in, follows the order of the query result.
					IEnumerator<SubiektWariant> enumerator2 = warianty.Where(lambdaClass2.NalezyDoGrupy).GetEnumerator();
					while (enumerator2.MoveNext())
					{
						WierszWariantu lambdaClass3 = new WierszWariantu();
						lambdaClass3.war = enumerator2.Current;
						long? sklepId;
						// Every case overwrites SklepId, AtrybutId and WSklepie on the same
						// variant, so the last row in the group decides them. For example, if the
						// first row has MyShopID 5 and the second has null, SklepId ends as 0 and
						// WSklepie as false.
						switch (pozycja)
						{
						case 0:
						{
							string opis = string.Empty;
							string skrot = string.Empty;
							string nazwa = string.Empty;
							// Only row 0 of a group runs this. Every product accepted by
							// MaSymbolRodzica is removed from lProdukty. When IdProgramu is 1, the
							// first non-empty Opis, Skrot and Nazwa found among them are kept for
							// the parent.
							List<ProductViewModel> list3 = lProdukty.Where(lambdaClass3.MaSymbolRodzica).ToList();
							if (list3.Count > 0)
							{
								foreach (ProductViewModel item6 in list3)
								{
									if (IdProgramu == 1 && string.IsNullOrEmpty(opis))
									{
										opis = item6.Opis;
									}
									if (IdProgramu == 1 && string.IsNullOrEmpty(skrot))
									{
										skrot = item6.Skrot;
									}
									if (IdProgramu == 1 && string.IsNullOrEmpty(nazwa))
									{
										nazwa = item6.Nazwa;
									}
									// list3 is a separate list made by ToList, so removing items
									// from lProdukty here doesn't disturb this foreach.
									lProdukty.Remove(item6);
								}
							}
							// The row's own Opis wins whenever it is set. Otherwise the
							// description collected above is kept, and the variant's Opis is used
							// only when both are empty. For example, a collected "A" with an empty
							// row Opis stays "A", and a row Opis of "B" replaces it.
							if (string.IsNullOrEmpty(opis) && string.IsNullOrEmpty(lambdaClass3.war.Opis))
							{
								opis = productViewModel.Opis;
							}
							else if (!string.IsNullOrEmpty(lambdaClass3.war.Opis))
							{
								opis = lambdaClass3.war.Opis;
							}
							// Skrot and Nazwa fall back to the variant only for program 1. For
							// every other program they stay empty here, and Nazwa then comes from
							// ParentName below.
							if (string.IsNullOrEmpty(skrot) && IdProgramu == 1)
							{
								skrot = productViewModel.Skrot;
							}
							if (string.IsNullOrEmpty(nazwa) && IdProgramu == 1)
							{
								nazwa = productViewModel.Nazwa;
							}
							// A parent is built only when JestRodzicem finds none, so an existing
							// parent product is reused unchanged. Its symbol is then not added to
							// list.
							if (lProdukty.Where(lambdaClass3.JestRodzicem).Count() == 0)
							{
								list.Add(lambdaClass3.war.ParentSymbol);
								// The new parent copies most fields from the variant, including Id
								// and IdP. It starts with blank attributes, an empty barcode and
								// zero stock. Its SklepId is ParentShopID when that is above 0,
								// and otherwise the variant's SklepId. That value is read before
								// the variant's SklepId is overwritten a few lines below, so
								// moving this block after that step would change the result.
								lProdukty.Add(new ProductViewModel
								{
									Aktualizacja = productViewModel.Aktualizacja,
									Atrybut = string.Empty,
									Symbol = lambdaClass3.war.ParentSymbol,
									Atrybut2 = string.Empty,
									Atrybut3 = string.Empty,
									Atrybut4 = string.Empty,
									Atrybut5 = string.Empty,
									Atrybut6 = string.Empty,
									Atrybut7 = string.Empty,
									Atrybut8 = string.Empty,
									Atrybut9 = string.Empty,
									Atrybut10 = string.Empty,
									Atrybut11 = string.Empty,
									AtrybutId = 0L,
									BestSeller = productViewModel.BestSeller,
									Brutto = productViewModel.Brutto,
									Brutto2 = productViewModel.Brutto2,
									Brutto3 = productViewModel.Brutto3,
									Brutto4 = productViewModel.Brutto4,
									Brutto5 = productViewModel.Brutto5,
									Brutto6 = productViewModel.Brutto6,
									Brutto7 = productViewModel.Brutto7,
									Brutto8 = productViewModel.Brutto8,
									Brutto9 = productViewModel.Brutto9,
									Cechy = productViewModel.Cechy,
									CenaAktualizacji = productViewModel.CenaAktualizacji,
									CenaPromo = productViewModel.CenaPromo,
									CenaPromoB = productViewModel.CenaPromoB,
									CenaPromoHurt = productViewModel.CenaPromoHurt,
									CenaPromoHurtB = productViewModel.CenaPromoHurtB,
									CenaSRP = productViewModel.CenaSRP,
									CenaSRPB = productViewModel.CenaSRPB,
									CenaZakupu = productViewModel.CenaZakupu,
									CzasDostepny = productViewModel.CzasDostepny,
									CzasNiedostepny = productViewModel.CzasNiedostepny,
									CzasWartoscDostepny = productViewModel.CzasWartoscDostepny,
									CzasWartoscNiedostepny = productViewModel.CzasWartoscNiedostepny,
									DataPromocji = productViewModel.DataPromocji,
									DataPromocjiHurt = productViewModel.DataPromocjiHurt,
									Dostawa = productViewModel.Dostawa,
									DostawaGratis = productViewModel.DostawaGratis,
									Dostawca = productViewModel.Dostawca,
									Eksport = productViewModel.Eksport,
									Flaga = productViewModel.Flaga,
									FlagaWartosc = productViewModel.FlagaWartosc,
									Gabaryt = productViewModel.Gabaryt,
									Glebokosc = productViewModel.Glebokosc,
									Grupa = productViewModel.Grupa,
									Id = productViewModel.Id,
									IdCzasJest = productViewModel.IdCzasJest,
									IdCzasNieMa = productViewModel.IdCzasNieMa,
									IdP = productViewModel.IdP,
									IloscAktualizacji = 0m,
									InneZdjecie = productViewModel.InneZdjecie,
									JM = productViewModel.JM,
									KodKreskowy = string.Empty,
									LP = productViewModel.LP,
									MetaDescription = productViewModel.MetaDescription,
									MetaKeywords = productViewModel.MetaKeywords,
									MetaTitle = productViewModel.MetaTitle,
									MinimalnaIlosc = productViewModel.MinimalnaIlosc,
									Nazwa = ((!string.IsNullOrEmpty(nazwa)) ? nazwa : lambdaClass3.war.ParentName),
									NazwaGrupy = productViewModel.NazwaGrupy,
									Negocjacja = productViewModel.Negocjacja,
									NegocjacjaCeny = productViewModel.NegocjacjaCeny,
									Netto = productViewModel.Netto,
									Netto2 = productViewModel.Netto2,
									Netto3 = productViewModel.Netto3,
									Netto4 = productViewModel.Netto4,
									Netto5 = productViewModel.Netto5,
									Netto6 = productViewModel.Netto6,
									Netto7 = productViewModel.Netto7,
									Netto8 = productViewModel.Netto8,
									Netto9 = productViewModel.Netto9,
									Nowosc = productViewModel.Nowosc,
									NumerDostawcy = productViewModel.NumerDostawcy,
									Opis = opis,
									OpisDostepnosci = productViewModel.OpisDostepnosci,
									OtherSKU = productViewModel.OtherSKU,
									Parent = string.Empty,
									PKWIU = productViewModel.PKWIU,
									Producent = productViewModel.Producent,
									ProducentId = productViewModel.ProducentId,
									Promocja = productViewModel.Promocja,
									PromocjaHurt = productViewModel.PromocjaHurt,
									pskId = productViewModel.pskId,
									Rezerwacja = productViewModel.Rezerwacja,
									Roznica = productViewModel.Roznica,
									SklepId = ((!lambdaClass3.war.ParentShopID.HasValue || !(lambdaClass3.war.ParentShopID > 0) || !lambdaClass3.war.ParentShopID.HasValue) ? productViewModel.SklepId : lambdaClass3.war.ParentShopID),
									Skrot = skrot,
									SposobLiczeniaKompletow = productViewModel.SposobLiczeniaKompletow,
									Stan = 0m,
									StanDefault = 0m,
									StanKomplet = 0m,
									StanSkladniki = 0m,
									StanPole = 0m,
									Start = productViewModel.Start,
									StawkaVAT = productViewModel.StawkaVAT,
									StawkaVATZakupu = productViewModel.StawkaVATZakupu,
									SymbolVAT = productViewModel.SymbolVAT,
									SymbolVATZakupu = productViewModel.SymbolVATZakupu,
									Szerokosc = productViewModel.Szerokosc,
									Tag = productViewModel.Tag,
									Typ = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1595347558 ^ 1595227650),
									Ukryty = productViewModel.Ukryty,
									Url = productViewModel.Url,
									Uwagi = productViewModel.Uwagi,
									Waga = productViewModel.Waga,
									Waluta = productViewModel.Waluta,
									Waluta2 = productViewModel.Waluta2,
									Waluta3 = productViewModel.Waluta3,
									Waluta4 = productViewModel.Waluta4,
									Waluta5 = productViewModel.Waluta5,
									Waluta6 = productViewModel.Waluta6,
									Waluta7 = productViewModel.Waluta7,
									Waluta8 = productViewModel.Waluta8,
									Waluta9 = productViewModel.Waluta9,
									Lokalizacja = string.Empty,
									CodeCN = string.Empty,
									CenaJednostkowa = null,
									CountryOfOrigin = string.Empty,
									MiaraCenyJednostkowej = string.Empty,
									PrzelicznikCenyJednostkowej = null,
									Wartosc = string.Empty,
									Wartosc2 = string.Empty,
									Wartosc3 = string.Empty,
									Wartosc4 = string.Empty,
									Wartosc5 = string.Empty,
									Wartosc6 = string.Empty,
									Wartosc7 = string.Empty,
									Wartosc8 = string.Empty,
									Wartosc9 = string.Empty,
									Wartosc10 = string.Empty,
									Wartosc11 = string.Empty,
									Wirtualny = productViewModel.Wirtualny,
									WSklepie = productViewModel.WSklepie,
									WyborSpedytora = productViewModel.WyborSpedytora,
									Wyprzedaz = productViewModel.Wyprzedaz,
									Wysokosc = productViewModel.Wysokosc,
									Zapowiedz = productViewModel.Zapowiedz
								});
								// Add appends, so Last returns the parent just created. A null
								// SklepId compares as not above zero and leaves WSklepie as copied
								// from the variant.
								ProductViewModel productViewModel2 = lProdukty.Last();
								if (productViewModel2.SklepId > 0)
								{
									productViewModel2.WSklepie = true;
								}
							}
							// Slot 0 also links the variant to its parent through Parent and sets
							// its Typ. The later slots set only their own attribute pair.
							productViewModel.Wartosc = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut = lambdaClass3.war.Wariant;
							productViewModel.Parent = lambdaClass3.war.ParentSymbol;
							productViewModel.Typ = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(668475691 ^ 668783549);
							visibleVariant[0] = true;
							// A lifted comparison with a null MyShopID is false, so a missing id
							// and one of 0 or less both store 0L and never null.
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							// SklepId was just given a non-null value, so WSklepie simply means
							// that the shop id is positive.
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						}
						// Slots 1 to 11 repeat the shop-id handling of slot 0. Each writes only
						// its numbered attribute pair and visibleVariant flag, and none touches
						// Parent or Typ.
						case 1:
							productViewModel.Wartosc2 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut2 = lambdaClass3.war.Wariant;
							visibleVariant[1] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						case 2:
							productViewModel.Wartosc3 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut3 = lambdaClass3.war.Wariant;
							visibleVariant[2] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						case 3:
							productViewModel.Wartosc4 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut4 = lambdaClass3.war.Wariant;
							visibleVariant[3] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						case 4:
							productViewModel.Wartosc5 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut5 = lambdaClass3.war.Wariant;
							visibleVariant[4] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						case 5:
							productViewModel.Wartosc6 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut6 = lambdaClass3.war.Wariant;
							visibleVariant[5] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						case 6:
							productViewModel.Wartosc7 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut7 = lambdaClass3.war.Wariant;
							visibleVariant[6] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						case 7:
							productViewModel.Wartosc8 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut8 = lambdaClass3.war.Wariant;
							visibleVariant[7] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						case 8:
							productViewModel.Wartosc9 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut9 = lambdaClass3.war.Wariant;
							visibleVariant[8] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						case 9:
							productViewModel.Wartosc10 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut10 = lambdaClass3.war.Wariant;
							visibleVariant[9] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						case 10:
							productViewModel.Wartosc11 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut11 = lambdaClass3.war.Wariant;
							visibleVariant[10] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						case 11:
							productViewModel.Wartosc12 = lambdaClass3.war.Wartosc;
							productViewModel.Atrybut12 = lambdaClass3.war.Wariant;
							visibleVariant[11] = true;
							if (lambdaClass3.war.MyShopID.HasValue && lambdaClass3.war.MyShopID > 0)
							{
								productViewModel.SklepId = lambdaClass3.war.MyShopID;
							}
							else
							{
								productViewModel.SklepId = 0L;
							}
							if (lambdaClass3.war.MyShopAttrID.HasValue && lambdaClass3.war.MyShopAttrID > 0)
							{
								productViewModel.AtrybutId = lambdaClass3.war.MyShopAttrID;
							}
							else
							{
								productViewModel.AtrybutId = 0L;
							}
							sklepId = productViewModel.SklepId;
							if (sklepId > 0)
							{
								productViewModel.WSklepie = true;
							}
							else
							{
								productViewModel.WSklepie = false;
							}
							break;
						}
						pozycja++;
					}
				}
				// Last pass, over the parents added in this call. A symbol appears in list only
				// once, since the groups are keyed by ParentSymbol.
				IEnumerator<string> enumerator = list.GetEnumerator();
				while (enumerator.MoveNext())
				{
					NowyRodzic lambdaClass4 = new NowyRodzic();
					lambdaClass4.symbolRodzica = enumerator.Current;
					// Expected to find the parent added above. If no product matched, the property
					// writes below would throw, and the catch block would end the whole pass.
					ProductViewModel productViewModel3 = lProdukty.Where(lambdaClass4.JestRodzicem).FirstOrDefault();
					// Sum over nullable decimals skips nulls and yields 0 when nothing matches, so
					// stanWariantow always has a value. The parent's Stan and StanPole are replaced only
					// when the total is above zero; otherwise they keep the 0 set when the parent
					// was built.
					decimal? stanWariantow = lProdukty.Where(lambdaClass4.JestWariantemDoStanu).Sum((ProductViewModel m) => m.Stan);
					decimal? stanPoleWariantow = lProdukty.Where(lambdaClass4.JestWariantemDoStanuPola).Sum((ProductViewModel m) => m.StanPole);
					// The first variant accepted by JestWariantemZOpisem supplies a description,
					// and the variant with the lowest Brutto supplies the price.
					ProductViewModel productViewModel4 = lProdukty.Where(lambdaClass4.JestWariantemZOpisem).FirstOrDefault();
					ProductViewModel productViewModel5 = (from m in lProdukty.Where(lambdaClass4.JestWariantemDoCeny)
						orderby m.Brutto
						select m).FirstOrDefault();
					// StanPole is replaced together with Stan, based only on the Stan total. A
					// positive StanPole total is therefore dropped when the Stan total is 0.
					if (stanWariantow.HasValue && stanWariantow > 0m)
					{
						productViewModel3.Stan = stanWariantow;
						productViewModel3.StanPole = stanPoleWariantow;
					}
					// Brutto and Netto both come from the same cheapest variant, so the parent's
					// gross and net prices stay a matched pair.
					if (productViewModel5 != null)
					{
						productViewModel3.Brutto = productViewModel5.Brutto;
						productViewModel3.Netto = productViewModel5.Netto;
					}
					// A description copied from the variant when the parent was built is kept. A
					// variant's Opis is used only when the parent's is still empty.
					if (productViewModel4 != null && string.IsNullOrEmpty(productViewModel3.Opis))
					{
						productViewModel3.Opis = productViewModel4.Opis;
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged to the event log behind ConnStrEmo and then swallowed.
				// By then, changes already made to lProdukty, isAttributeERP and visibleVariant
				// stay in place, so the list can be left half converted.
				new emoToolKit.objekty.EventLog(ConnStrEmo)
				{
					Source = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2045280176 ^ -2045273610)
				}.WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1614874753 ^ -161470050 ^ -1775876999) + ex.Message, EventLogEntryType.Error);
			}
		}
	}
}
