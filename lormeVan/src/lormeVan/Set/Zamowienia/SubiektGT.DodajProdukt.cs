/*
 * Prepares order lines for a Subiekt GT database through subiekt_api, with every query and insert
 * running on the shared Conn and Trans of this partial class. RozbijKompletyNew replaces kit lines
 * with priced component lines and puts any rounding difference into the last component.
 * DodajProdukt creates a product that is not in the database yet, then calls InsertRozmiary,
 * InsertCeny and InsertStan in that order, and later steps are skipped once one fails.
 * GetProducent finds or creates the producer contractor with its addresses, and CzyUsluga decides
 * whether a symbol is a service. Failures are reported through ErrMsg, which DodajProdukt,
 * InsertRozmiary, InsertStan and InsertCeny clear on entry, so it must be read right after the
 * call that failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lormeVan.Set.Zamowienia
{
	public partial class SubiektGT : IZamowienia, IDisposable
	{
		/// <summary>
		/// Builds a new list in which service lines and non-kit lines pass through unchanged and
		/// each kit line is replaced by its component lines. The kit line is not added to the list:
		/// it is flagged CzyKomplet and Pomin and keeps its components in ERPZestaw. If any kit
		/// yields no components, an empty list is returned with ErrMsg and EventID 20 set, and
		/// every line gathered so far is discarded.
		/// </summary>
		private List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> RozbijKompletyNew(List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> Linie, Opcje.Linia Ustawienia, SubiektGT.DaneDoKursu jakiKursSubiekt, string waluta)
		{
			List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> list = new List<emo.SharedCode.webAPI.Order.Dokumenty.Linia>();
			// The exclusion list is split on commas only, and the pieces go to
			// pomoc.CheckWyjatkiWykluczenia as they are.
			string[] wyjatki = Ustawienia.wykluczeniaRozbijania.Split(new char[] { ',' });
			foreach (emo.SharedCode.webAPI.Order.Dokumenty.Linia linia in Linie)
			{
				// Service lines are never split, and CzyKomplet is forced to false so later steps
				// treat them as single items.
				if (linia.CzyUslugaJednorazowa || linia.CzyUsluga)
				{
					linia.CzyKomplet = false;
					list.Add(linia);
				}
				else
				{
					bool flag = false;
					string text = string.Empty;
					// The id returned here feeds both the product type lookup and the component
					// query below.
					int num = this.SzukajSymbolu(1, linia, Ustawienia, out flag, out text);
					int num2 = subiekt_api.sys.znajdzRodzajTowaru(num, (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);
					// A line that carries Zestaw entries is split whether or not KompletPlus is
					// set. Without them, the line is split only when KompletPlusBlock is off, the
					// database type is 8, the id is positive and the exclusion check returns true.
					bool flag2;
					if (Ustawienia.KompletPlus && linia.Zestaw.Count > 0)
					{
						flag2 = true;
					}
					else if (linia.Zestaw.Count > 0)
					{
						flag2 = true;
					}
					else if (!Ustawienia.KompletPlusBlock && num2 == 8 && num > 0)
					{
						flag2 = pomoc.CheckWyjatkiWykluczenia(linia.Nazwa, wyjatki);
					}
					else
					{
						flag2 = false;
					}
					if (!flag2)
					{
						linia.CzyKomplet = false;
						list.Add(linia);
					}
					else
					{
						linia.CzyKomplet = true;
						linia.Pomin = true;
						// Variant 0 is requested when the line carries its own Zestaw entries, and
						// the first of them is handed over as WithXML. Variant 1 is requested
						// otherwise.
						lormeVan.Set.Zamowienia.Zestaw.iZestaw zestaw = Fabryka.GetZestaw((linia.Zestaw != null && linia.Zestaw.Count > 0) ? 0 : 1);
						bool flag3 = linia.Zestaw != null && linia.Zestaw.Count > 0;
						if (flag3)
						{
							zestaw.WithXML = linia.Zestaw.First<emo.SharedCode.webAPI.Order.Zestaw>();
						}
						int num3 = 0;
						// If PoziomCen is not a number, TryParse leaves the price level at 0.
						int.TryParse(Ustawienia.PoziomCen, out num3);
						zestaw.PoleLokalizacja = Ustawienia.PoleLokalizacja;
						zestaw.Conn = this.Conn;
						zestaw.Trans = this.Trans;
						zestaw.Netto = linia.CenaNetto;
						zestaw.Brutto = linia.CenaBrutto;
						zestaw.BreakTheKitByPrice = Ustawienia.BreakTheKitByPrice;
						zestaw.Cennik = num3;
						// This is the gross total the components must add up to, rounded to 2
						// decimals. For example, 49.99 × 3 gives 149.97.
						decimal num4 = Math.Round(linia.CenaBrutto * linia.Ilosc, 2);
						List<emo.SharedCode.webAPI.Order.ZestawProdukt> component = zestaw.GetComponent(Ustawienia.poCzymSzykacProduktu, num, default(decimal?));
						bool flag4 = component.Count == 0;
						if (flag4)
						{
							this.ErrMsg = "Zapytanie dotyczące rozbijania składników nie zwróciło rekordów. Prosimy sprawdzić czy zestaw " + linia.Symbol + " jest dobrze zrobiony.";
							this.EventID = 20;
							return new List<emo.SharedCode.webAPI.Order.Dokumenty.Linia>();
						}
						List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> list2 = new List<emo.SharedCode.webAPI.Order.Dokumenty.Linia>();
						decimal num5 = 0m;
						for (int i = 0; i < component.Count; i++)
						{
							emo.SharedCode.webAPI.Order.ZestawProdukt zestawProdukt = component[i];
							// The per-kit quantity is scaled by the number of kits. For example, 2
							// per kit × 3 kits gives 6.
							decimal num6 = zestawProdukt.Ilosc * linia.Ilosc;
							decimal num7 = zestawProdukt.CenaBrutto;
							// Conversion happens only for a non-PLN currency whose rate is not 1,
							// so a rate of exactly 1 leaves prices untouched.
							bool flag6 = waluta != "PLN" && jakiKursSubiekt.Kurs != 1m;
							if (flag6)
							{
								num7 = PrzeliczNaWalute(num7, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek);
							}
							// When the gross price is zero, it is rebuilt from net and the VAT
							// percentage. For example, net 10 at VAT 23 gives 12.3000.
							bool flag7 = num7 == 0m;
							if (flag7)
							{
								num7 = Math.Round(zestawProdukt.CenaNetto * (1m + zestawProdukt.VAT / 100m), 4);
							}
							// linia.VatW is used as a fraction, like 0.23, because it goes
							// straight into 1 + rate. The component VAT is a percentage, so it is
							// divided by 100.
							bool vATzZestawu = Ustawienia.VATzZestawu;
							decimal num8;
							if (vATzZestawu)
							{
								num8 = linia.VatW;
							}
							else
							{
								num8 = zestawProdukt.VAT / 100m;
							}
							// Net price is kept at 4 decimals and line gross value at 2. For
							// example, gross 12.30 at rate 0.23 gives net 10.0000, and with
							// quantity 6 the gross value is 73.80 and Wartosc is 60.0000.
							decimal d = Math.Round(num7 / (1m + num8), 4);
							decimal num9 = Math.Round(num7 * num6, 2);
							decimal d2 = Math.Round(d * num6, 4);
							// num5 accumulates the component gross values so they can be compared
							// with the kit total afterwards.
							num5 += num9;
							// Id, Produkt, Dystrybutor and CenaZakupu are copied from the kit
							// line. Unit index and discount are set to 0, and only JMs carries the
							// component's unit.
							list2.Add(new emo.SharedCode.webAPI.Order.Dokumenty.Linia
							{
								Id = linia.Id,
								VatW = Ustawienia.VATzZestawu ? linia.VatW : (zestawProdukt.VAT / 100m),
								VatS = Ustawienia.VATzZestawu ? linia.VatS : zestawProdukt.VATNazwa,
								Produkt = linia.Produkt,
								Dystrybutor = linia.Dystrybutor,
								Nazwa = zestawProdukt.Nazwa,
								Symbol = zestawProdukt.Symbol,
								CenaBrutto = num7,
								CenaNetto = d,
								CenaZakupu = linia.CenaZakupu,
								Ilosc = num6,
								Wartosc = d2,
								JM = 0,
								JMs = zestawProdukt.JM,
								EAN = zestawProdukt.EAN,
								Rabat = 0m
							});
						}
						// Any gross difference is moved onto the last component by recomputing its
						// unit price. For example, a kit total of 149.97 against a component sum
						// of 150.00 gives -0.03. The last line (6 × 12.30 = 73.80) becomes 73.77 /
						// 6 = 12.2950, its net becomes 12.2950 / 1.23 = 9.9959, and its Wartosc
						// becomes 59.9754.
						decimal num10 = Math.Round(num4 - num5, 2);
						// num10 is already rounded to 2 decimals, so this test passes for any
						// difference of at least 0.01.
						bool flag8 = Math.Abs(num10) >= 0.001m;
						if (flag8)
						{
							emo.SharedCode.webAPI.Order.Dokumenty.Linia linia2 = list2.Last<emo.SharedCode.webAPI.Order.Dokumenty.Linia>();
							decimal num11 = Math.Round(Math.Round(linia2.CenaBrutto * linia2.Ilosc + num10, 2) / linia2.Ilosc, 4);
							linia2.CenaBrutto = num11;
							linia2.CenaNetto = Math.Round(num11 / (1m + linia2.VatW), 4);
							linia2.Wartosc = Math.Round(linia2.CenaNetto * linia2.Ilosc, 4);
							Console.WriteLine(string.Format("RozbijKomplety - Korekta wartości brutto: {0} zł na składniku {1}", num10, linia2.Symbol));
						}
						// The same list2 instance is appended and stored in ERPZestaw, so later
						// edits to these component objects show through both the returned list and
						// the kit line.
						list.AddRange(list2);
						linia.ERPZestaw = list2;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns true for a fixed set of lower-case delivery, payment and discount symbols. Any
		/// other symbol counts as a service when its database type is 2. DodajProdukt lower-cases
		/// the symbol before calling this, so the fixed cases match regardless of the caller's
		/// casing.
		/// </summary>
		private bool CzyUsluga(string _symbol)
		{
			bool result;
			switch (_symbol)
			{
			case "koszty dostawy":
			case "koszty dostawy 5":
			case "koszty dostawy 8":
			case "koszty dostawy 23":
			case "kosztydostawy":
			case "skleppobranie":
			case "skleponline":
			case "rabat":
				result = true;
				break;
			default:
				result = (subiekt_api.sys.znajdzRodzajTowaru(_symbol, (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans) == 2);
				break;
			}
			return result;
		}

		/// <summary>
		/// Looks up a contractor by name. An existing one only gets any missing address of type 2
		/// or 11. A new one is created with Kh_Rodzaj 0 and addresses of types 1, 2 and 11. The
		/// returned id is the found or new contractor id; if creation fails, the non-positive
		/// lookup result is returned. Each failed insert overwrites ErrMsg, so only the last
		/// failure is visible.
		/// </summary>
		private int GetProducent(string Nazwa)
		{
			subiekt_api.kontr.Kontrahent kontrahent = new subiekt_api.kontr.Kontrahent
			{
				Trans = (System.Data.SqlClient.SqlTransaction)this.Trans,
				Conn = (System.Data.SqlClient.SqlConnection)this.Conn
			};
			kontrahent.Prepare();
			// A result above zero means a contractor with this name already exists.
			int num = (int)kontrahent.KodKontrahentaPrepare(Nazwa);
			bool flag = num > 0;
			if (flag)
			{
				// Each address type is checked separately, so a contractor missing only one of
				// them gets only that one added.
				bool flag2 = subiekt_api.sys.znajdzAdresGl(num, 2, (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans) < 1;
				if (flag2)
				{
					subiekt_api.kontr.Adres adres = new subiekt_api.kontr.Adres
					{
						Conn = (System.Data.SqlClient.SqlConnection)this.Conn,
						Trans = (System.Data.SqlClient.SqlTransaction)this.Trans,
						Adr_Id = subiekt_api.sys.Identity("adr__Ewid", (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans),
						Adr_IdObiektu = num
					};
					string text = Nazwa;
					kontrahent.Kh_Symbol = text;
					adres.Adr_Nazwa = text;
					adres.Adr_NazwaPelna = adres.Adr_Nazwa;
					adres.Adr_TypAdresu = 2;
					bool flag3 = !adres.Dodaj();
					if (flag3)
					{
						this.ErrMsg = adres.ErrMsg;
					}
					adres = null;
				}
				bool flag4 = subiekt_api.sys.znajdzAdresGl(num, 11, (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans) < 1;
				if (flag4)
				{
					subiekt_api.kontr.Adres adres = new subiekt_api.kontr.Adres
					{
						Conn = (System.Data.SqlClient.SqlConnection)this.Conn,
						Trans = (System.Data.SqlClient.SqlTransaction)this.Trans,
						Adr_Id = subiekt_api.sys.Identity("adr__Ewid", (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans),
						Adr_IdObiektu = num
					};
					string text = Nazwa;
					kontrahent.Kh_Symbol = text;
					adres.Adr_Nazwa = text;
					adres.Adr_NazwaPelna = adres.Adr_Nazwa;
					adres.Adr_TypAdresu = 11;
					bool flag5 = !adres.Dodaj();
					if (flag5)
					{
						this.ErrMsg = adres.ErrMsg;
					}
					adres = null;
				}
			}
			else
			{
				kontrahent.Kh_Symbol = Nazwa;
				kontrahent.Kh_Rodzaj = 0;
				// The contractor id is reserved before Dodaj, and the address records below are
				// created with this reserved Kh_Id.
				kontrahent.Kh_Id = subiekt_api.sys.Identity("kh__Kontrahent", (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);
				bool flag6 = !kontrahent.Dodaj();
				if (flag6)
				{
					this.ErrMsg = kontrahent.ErrMsg;
				}
				else
				{
					num = kontrahent.Kh_Id;
				}
				subiekt_api.kontr.Adres adres = new subiekt_api.kontr.Adres
				{
					Conn = (System.Data.SqlClient.SqlConnection)this.Conn,
					Trans = (System.Data.SqlClient.SqlTransaction)this.Trans,
					Adr_Id = subiekt_api.sys.Identity("adr__Ewid", (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans),
					Adr_IdObiektu = kontrahent.Kh_Id,
					Adr_Nazwa = Nazwa,
					Adr_NazwaPelna = Nazwa,
					Adr_TypAdresu = 1
				};
				bool flag7 = !adres.Dodaj();
				if (flag7)
				{
					this.ErrMsg = adres.ErrMsg;
				}
				adres = null;
				adres = new subiekt_api.kontr.Adres
				{
					Conn = (System.Data.SqlClient.SqlConnection)this.Conn,
					Trans = (System.Data.SqlClient.SqlTransaction)this.Trans,
					Adr_Id = subiekt_api.sys.Identity("adr__Ewid", (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans),
					Adr_IdObiektu = kontrahent.Kh_Id,
					Adr_Nazwa = Nazwa,
					Adr_NazwaPelna = Nazwa,
					Adr_TypAdresu = 2
				};
				bool flag8 = !adres.Dodaj();
				if (flag8)
				{
					this.ErrMsg = adres.ErrMsg;
				}
				adres = null;
				adres = new subiekt_api.kontr.Adres
				{
					Conn = (System.Data.SqlClient.SqlConnection)this.Conn,
					Trans = (System.Data.SqlClient.SqlTransaction)this.Trans,
					Adr_Id = subiekt_api.sys.Identity("adr__Ewid", (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans),
					Adr_IdObiektu = kontrahent.Kh_Id,
					Adr_Nazwa = Nazwa,
					Adr_NazwaPelna = Nazwa,
					Adr_TypAdresu = 11
				};
				bool flag9 = !adres.Dodaj();
				if (flag9)
				{
					this.ErrMsg = adres.ErrMsg;
				}
				adres = null;
			}
			return num;
		}

		/// <summary>
		/// Returns true only when the product was inserted and sizes, prices and stock were all
		/// written. towar is the new id on insert, 0 when the symbol already exists or the insert
		/// failed, and -1 when registering an attribute failed. Note that itm.Symbol is modified in
		/// place when a prefix is configured.
		/// </summary>
		private bool DodajProdukt(int LP, int VAT, bool czyCecha, string cechaSymbol, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm, Opcje.Linia Ustawienia, out int towar, List<SubiektGT.RememberItem> remember)
		{
			this.ErrMsg = string.Empty;
			// Services are not prefixed. The prefix is applied to both the line symbol and the
			// attribute symbol, so both have the same shape.
			bool flag = !itm.CzyUsluga && !string.IsNullOrEmpty(Ustawienia.PrefixProdukt);
			if (flag)
			{
				itm.Symbol = string.Format("{0}{1}", Ustawienia.PrefixProdukt, itm.Symbol);
				cechaSymbol = string.Format("{0}{1}", Ustawienia.PrefixProdukt, cechaSymbol);
			}
			bool flag2 = true;
			string text = string.Empty;
			string str = string.Empty;
			if (czyCecha)
			{
				if (cechaSymbol != string.Empty)
				{
					text = cechaSymbol;
				}
				else
				{
					int idCecha = 0;
					int idCecha2 = 0;
					lormeVan.Set.Atrybut.SubiektGT subiektGT = new lormeVan.Set.Atrybut.SubiektGT();
					subiektGT.Conn = (System.Data.SqlClient.SqlConnection)this.Conn;
					subiektGT.Trans = (System.Data.SqlClient.SqlTransaction)this.Trans;
					// With both values and CzyAtrybuty, the symbol becomes the checked symbol, the
					// separator, the first id, the separator and the second id, for example
					// "ABC-12-40" with separator "-". With only the first value it ends after the
					// first id. Every other case, including CzyAtrybuty off, registers the second
					// attribute alone.
					if (itm.Atrybut.Wartosc != string.Empty && itm.Atrybut.Wartosc2 != string.Empty && Ustawienia.CzyAtrybuty)
					{
						if (subiektGT.Dodaj(string.Format("{0}:{1}", itm.Atrybut.Nazwa.Trim(), itm.Atrybut.Wartosc.Trim()), out idCecha) && subiektGT.Dodaj(string.Format("{0}:{1}", itm.Atrybut.Nazwa2.Trim(), itm.Atrybut.Wartosc2.Trim()), out idCecha2))
						{
							text = string.Format("{0}{3}{1}{3}{2}", new object[]
							{
								pomoc.CheckSymbol(itm.Symbol, Ustawienia.separatorAtrybutu),
								idCecha,
								idCecha2,
								Ustawienia.separatorAtrybutu
							});
							// str is used in the product description only when the line has no
							// ShortDescription.
							str = string.Format("{0}: {1}, {2}: {3}", new object[]
							{
								itm.Atrybut.Nazwa,
								itm.Atrybut.Wartosc,
								itm.Atrybut.Nazwa2,
								itm.Atrybut.Wartosc2
							});
						}
						else
						{
							// Only this branch copies the attribute error. The two
							// single-attribute failures below return false with ErrMsg still empty
							// from the reset at the top.
							this.ErrMsg = subiektGT.ErrMsg;
							towar = -1;
							return false;
						}
					}
					else
					{
						if (itm.Atrybut.Wartosc != string.Empty && itm.Atrybut.Wartosc2 == string.Empty && Ustawienia.CzyAtrybuty)
						{
							if (subiektGT.Dodaj(string.Format("{0}:{1}", itm.Atrybut.Nazwa.Trim(), itm.Atrybut.Wartosc.Trim()), out idCecha))
							{
								text = string.Format("{0}{2}{1}", pomoc.CheckSymbol(itm.Symbol, Ustawienia.separatorAtrybutu), idCecha, Ustawienia.separatorAtrybutu);
								str = string.Format("{0}: {1}", itm.Atrybut.Nazwa, itm.Atrybut.Wartosc);
							}
							else
							{
								towar = -1;
								return false;
							}
						}
						else
						{
							if (subiektGT.Dodaj(string.Format("{0}:{1}", itm.Atrybut.Nazwa2.Trim(), itm.Atrybut.Wartosc2.Trim()), out idCecha2))
							{
								text = string.Format("{0}{2}{1}", pomoc.CheckSymbol(itm.Symbol, Ustawienia.separatorAtrybutu), idCecha2, Ustawienia.separatorAtrybutu);
								str = string.Format("{0}: {1}", itm.Atrybut.Nazwa2, itm.Atrybut.Wartosc2);
							}
							else
							{
								towar = -1;
								return false;
							}
						}
					}
					subiektGT = null;
				}
			}
			else
			{
				text = itm.Symbol;
			}
			subiekt_api.pro.Produkt produkt = new subiekt_api.pro.Produkt();
			produkt.Conn = (System.Data.SqlClient.SqlConnection)this.Conn;
			produkt.Transaction = (System.Data.SqlClient.SqlTransaction)this.Trans;
			produkt.Tw_id = subiekt_api.sys.Identity("tw__Towar", (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);
			// Tw_symbol is set first so it is filled even when the switch writes the symbol into a
			// different search field.
			produkt.Tw_symbol = text;
			switch (Ustawienia.poCzymSzykacProduktu)
			{
			case "tw_Symbol":
				produkt.Tw_symbol = text;
				break;
			case "tw_SWW":
				produkt.Tw_sww = text;
				break;
			case "tw_DostSymbol":
				produkt.Tw_dostsymbol = text;
				break;
			case "tw_Pole1":
				produkt.Tw_pole1 = text;
				break;
			case "tw_Pole2":
				produkt.Tw_pole2 = text;
				break;
			case "tw_Pole3":
				produkt.Tw_pole3 = text;
				break;
			case "tw_Pole4":
				produkt.Tw_pole4 = text;
				break;
			case "tw_Pole5":
				produkt.Tw_pole5 = text;
				break;
			case "tw_Pole6":
				produkt.Tw_pole6 = text;
				break;
			case "tw_Pole7":
				produkt.Tw_pole7 = text;
				break;
			case "tw_Pole8":
				produkt.Tw_pole8 = text;
				break;
			default:
				produkt.Tw_symbol = text;
				break;
			}
			// The web-shop flag is the inverse of zamSklepInternetowy.
			produkt.Tw_sklepinternet = !Ustawienia.zamSklepInternetowy;
			produkt.Tw_cenaotwarta = false;
			// The same VAT id is used for both sale and purchase.
			produkt.Tw_idvatsp = new int?(VAT);
			produkt.Tw_idvatzak = new int?(VAT);
			produkt.Tw_jednmiary = itm.JMs;
			produkt.Tw_jednmiarysprz = itm.JMs;
			produkt.Tw_jednmiaryzak = itm.JMs;
			produkt.Tw_kodtowaru = itm.Symbol;
			produkt.Tw_nazwa = itm.Nazwa;
			if (Ustawienia.DefaultProductGroup > 0)
			{
				produkt.Tw_idgrupa = Ustawienia.DefaultProductGroup;
			}
			if (itm.Volume != null)
			{
				if (itm.Volume.Value > 0m)
				{
					produkt.Tw_objetosc = itm.Volume.Value;
				}
			}
			// The fallback description is the name plus the attribute text, which is empty when no
			// attribute text was built.
			if (string.IsNullOrEmpty(itm.ShortDescription))
			{
				produkt.Tw_opis = string.Format("{0} {1}", itm.Nazwa, str);
			}
			else
			{
				produkt.Tw_opis = itm.ShortDescription;
			}
			// Type 8 (kit) takes precedence for non-services when ZestawJezeliNieMa is set.
			// Otherwise type 2 is used for services and type 1 for goods, the same codes that
			// RozbijKompletyNew and CzyUsluga test for.
			if (Ustawienia.ZestawJezeliNieMa && !itm.CzyUsluga)
			{
				produkt.Tw_rodzaj = 8;
			}
			else
			{
				if (itm.CzyUsluga || this.CzyUsluga(itm.Symbol.ToLower()))
				{
					produkt.Tw_rodzaj = 2;
				}
				else
				{
					produkt.Tw_rodzaj = 1;
				}
			}
			if (!string.IsNullOrEmpty(itm.EAN))
			{
				produkt.Tw_podstkodkresk = itm.EAN;
			}
			produkt.Tw_idpodstdostawca = 0;
			produkt.Tw_urznazwa = itm.Nazwa;
			if (!string.IsNullOrEmpty(itm.Producent))
			{
				// This may create contractor records in the same transaction and may set ErrMsg
				// before the product insert.
				produkt.Tw_idproducenta = this.GetProducent(itm.Producent);
			}
			// The existence check always looks up Tw_symbol, whichever field poCzymSzykacProduktu
			// selected.
			int num = subiekt_api.sys.znajdzTowar(produkt.Tw_symbol, (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);
			// Dodaj runs only when the symbol does not exist yet; the result is success only when
			// it did not exist and the insert succeeded.
			if (num < 1 && num != produkt.Tw_id && produkt.Dodaj())
			{
				towar = produkt.Tw_id;
				// The new id is remembered before sizes, prices and stock are written, so it stays
				// in remember even if one of them fails afterwards.
				remember.Add(new SubiektGT.RememberItem { Id = towar, Symbol = produkt.Tw_symbol });
				// Attribute links are written only for lines with attributes, and a failure here
				// skips both the price and the stock steps.
				if (czyCecha && !this.InsertRozmiary(LP, czyCecha, towar, itm.Atrybut, Ustawienia, itm))
				{
					flag2 = false;
				}
				if (flag2)
				{
					// Prices are written as a new record (IsNewProduct true), with the purchase
					// currency defaulting to PLN and the second currency to an empty string.
					bool flag21 = !this.InsertCeny(new SubiektGT.InputPrice
					{
						CurrencyPurchase = (!string.IsNullOrEmpty(itm.PurchaseCurrencyCode)) ? itm.PurchaseCurrencyCode : "PLN",
						Currency1 = Ustawienia.Waluta,
						Currency2 = (!string.IsNullOrEmpty(itm.Currency2)) ? itm.Currency2 : string.Empty,
						ItemId = produkt.Tw_id,
						Net1 = itm.CenaNetto,
						Gross1 = itm.CenaBrutto,
						NetPurchase = itm.CenaZakupu,
						Level1 = Ustawienia.PoziomCen,
						Level2 = Ustawienia.PoziomHurt,
						Vat = itm.VatW,
						Gross2 = itm.CenaBrutto2,
						Net2 = itm.CenaNetto2,
						IsNewProduct = true
					});
					if (flag21)
					{
						flag2 = false;
					}
				}
				if (flag2 && !this.InsertStan(LP, towar, Ustawienia.Magazyn))
				{
					flag2 = false;
				}
			}
			else
			{
				// A positive lookup result means the symbol already exists. Otherwise the insert
				// itself failed, and the message carries the position number and the product's own
				// error.
				if (num > 0)
				{
					towar = 0;
					flag2 = false;
					this.ErrMsg = "Błąd przy dodawaniu produktu do bazy. W bazie znajduje się już produkt o symbolu: " + produkt.Tw_symbol;
				}
				else
				{
					towar = 0;
					flag2 = false;
					this.ErrMsg = "Towar pozycja dodawanie produktu. Pozycja:" + LP.ToString() + " : " + produkt.ErrMsg;
				}
			}
			return flag2;
		}

		/// <summary>
		/// Links the line's attributes to the product, either by writing a custom field
		/// (CzyAtrybutyzPolaWlasnego) or by attaching the attribute id. The first attribute is
		/// registered whenever czyCecha is set, and the second only when both its name and value
		/// are non-empty. Each failed link sets the result to false, and a later failure overwrites
		/// ErrMsg.
		/// </summary>
		private bool InsertRozmiary(int LP, bool czyCecha, int towar, emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty atr, Opcje.Linia Ustawienia, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm)
		{
			this.ErrMsg = string.Empty;
			bool flag = true;
			if (czyCecha)
			{
				string text = string.Format("{0}:{1}", atr.Nazwa, atr.Wartosc);
				string text2 = string.Empty;
				int idCecha = 0;
				int idCecha2 = 0;
				lormeVan.Set.Atrybut.SubiektGT subiektGT = new lormeVan.Set.Atrybut.SubiektGT();
				subiektGT.Conn = (System.Data.SqlClient.SqlConnection)this.Conn;
				subiektGT.Trans = (System.Data.SqlClient.SqlTransaction)this.Trans;
				subiektGT.Dodaj(text, out idCecha);
				if (atr.Nazwa2 != string.Empty && atr.Wartosc2 != string.Empty)
				{
					text2 = string.Format("{0}:{1}", atr.Nazwa2, atr.Wartosc2);
					subiektGT.Dodaj(text2, out idCecha2);
				}
				if (atr.Wartosc != string.Empty)
				{
					bool czyAtrybutyzPolaWlasnego = Ustawienia.CzyAtrybutyzPolaWlasnego;
					if (czyAtrybutyzPolaWlasnego)
					{
						// The custom field is looked up by the attribute name, and the attribute
						// value is stored in it for this product.
						string text3 = subiekt_api.sys.znajdzPoleWlasne(atr.Nazwa, (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);
						if (!subiekt_api.sys.ustawPoleWlasneProduktu(towar, text3, atr.Wartosc, (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans))
						{
							flag = false;
							this.ErrMsg = string.Format("Błąd przy dodawaniu cech do produktów. Produkt: {0}. Kod: {1}. Cecha: {2}. IdCecha:{3}", new object[]
							{
								itm.Nazwa,
								itm.Symbol,
								text,
								0
							});
						}
					}
					else
					{
						if (!subiektGT.DodajAtrybut(towar, idCecha))
						{
							flag = false;
							this.ErrMsg = subiektGT.ErrMsg;
						}
					}
				}
				if (atr.Wartosc2 != string.Empty)
				{
					bool czyAtrybutyzPolaWlasnego2 = Ustawienia.CzyAtrybutyzPolaWlasnego;
					if (czyAtrybutyzPolaWlasnego2)
					{
						string text3 = subiekt_api.sys.znajdzPoleWlasne(atr.Nazwa2, (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);
						if (!subiekt_api.sys.ustawPoleWlasneProduktu(towar, text3, atr.Wartosc2, (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans))
						{
							flag = false;
							this.ErrMsg = string.Format("Błąd przy dodawaniu cech do produktów. Produkt: {0}. Kod: {1}. Cecha: {2}. IdCecha:{3}", new object[]
							{
								itm.Nazwa,
								itm.Symbol,
								text,
								0
							});
						}
					}
					else
					{
						if (!subiektGT.DodajAtrybut(towar, idCecha2))
						{
							flag = false;
							this.ErrMsg = subiektGT.ErrMsg;
						}
					}
				}
				subiektGT = null;
			}
			return flag;
		}

		/// <summary>
		/// Creates zero stock records (level, max, min and reserved all 0) for every warehouse
		/// returned by GetMagazyny, skipping warehouses where Sprawdz finds a non-zero result. It
		/// stops at the first failed insert. A null warehouse list returns true.
		/// </summary>
		private bool InsertStan(int LP, int Towar, int Magazyn)
		{
			this.ErrMsg = string.Empty;
			bool flag = true;
			subiekt_api.pro.Stan stan = new subiekt_api.pro.Stan();
			stan.Conn = (System.Data.SqlClient.SqlConnection)this.Conn;
			stan.Transaction = (System.Data.SqlClient.SqlTransaction)this.Trans;
			stan.St_stan = 0m;
			stan.St_stanmax = 0m;
			stan.St_stanmin = 0m;
			stan.St_stanrez = 0m;
			List<int> magazyny = subiekt_api.pro.Stan.GetMagazyny((System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);
			if (magazyny != null)
			{
				foreach (int num in magazyny)
				{
					// The same Stan object is reused for each warehouse, and only the product and
					// warehouse ids change between iterations.
					stan.St_towid = Towar;
					stan.St_magid = num;
					if (stan.Sprawdz() == 0 && !stan.Dodaj())
					{
						this.ErrMsg = stan.ErrMsg;
						flag = false;
						break;
					}
				}
			}
			return flag;
		}

		/// <summary>
		/// For a new product, a fresh tw_Cena id is reserved and the prices are inserted. For an
		/// existing one, Sprawdz and Przypisz must succeed first and the record is then updated
		/// with Zmien. Level 0 is set to PLN, Level1 is written with gross, and Level2 is written
		/// only when it is a non-zero level with a positive Net2.
		/// </summary>
		private bool InsertCeny(SubiektGT.InputPrice input)
		{
			this.ErrMsg = string.Empty;
			bool result = true;
			subiekt_api.pro.Ceny ceny = new subiekt_api.pro.Ceny();
			ceny.Transaction = (System.Data.SqlClient.SqlTransaction)this.Trans;
			ceny.Conn = (System.Data.SqlClient.SqlConnection)this.Conn;
			ceny.Tc_idtowar = input.ItemId;
			bool isNewProduct = input.IsNewProduct;
			if (isNewProduct)
			{
				ceny.Tc_id = subiekt_api.sys.Identity("tw_Cena", (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);
			}
			else
			{
				// A failing Sprawdz returns false without a message, because ErrMsg was cleared
				// above.
				bool flag = !ceny.Sprawdz();
				if (flag)
				{
					result = false;
					return result;
				}
				string empty = string.Empty;
				subiekt_api.pro.Ceny.Przypisz(input.ItemId, ceny, (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans, empty);
				if (!string.IsNullOrWhiteSpace(ceny.ErrMsg))
				{
					this.ErrMsg = string.Format("Błąd przy dodawaniu ceny dla produktu *{0}*. Opis: {1}", input.SKU, ceny.ErrMsg);
					result = false;
					return result;
				}
			}
			lormeVan.Set.Produkty.SubiektGT.JakaWaluta("CenaNetto0", "PLN", ref ceny);
			// Level 0 takes the purchase net price when it is positive, otherwise Net1, and gets
			// no gross value.
			lormeVan.Set.Produkty.SubiektGT.JakaCena("CenaNetto0", (input.NetPurchase > 0m) ? input.NetPurchase : input.Net1, input.Vat, ref ceny, 0m);
			lormeVan.Set.Produkty.SubiektGT.JakaCena(string.Format("CenaNetto{0}", input.Level1), input.Net1, input.Vat, ref ceny, input.Gross1);
			// Gross is passed for Level2 only when Gross2 is positive. For example, Level2 "2"
			// with Net2 50 and Gross2 61.5 writes both values, while Gross2 0 writes net 50 with
			// gross 0.
			if (!string.IsNullOrEmpty(input.Level2) && input.Level2 != "0" && input.Net2 > 0m && input.Gross2 > 0m)
			{
				lormeVan.Set.Produkty.SubiektGT.JakaCena(string.Format("CenaNetto{0}", input.Level2), input.Net2, input.Vat, ref ceny, input.Gross2);
			}
			else
			{
				if (!string.IsNullOrEmpty(input.Level2) && input.Level2 != "0" && input.Net2 > 0m)
				{
					lormeVan.Set.Produkty.SubiektGT.JakaCena(string.Format("CenaNetto{0}", input.Level2), input.Net2, input.Vat, ref ceny, 0m);
				}
			}
			// Currencies are applied after the prices. Level2 gets Currency2 whenever the level is
			// non-zero, even when no Level2 price was written, and an empty Currency2 is passed as
			// is.
			lormeVan.Set.Produkty.SubiektGT.JakaWaluta(string.Format("CenaNetto{0}", input.Level1), input.Currency1, ref ceny);
			if (!string.IsNullOrEmpty(input.Level2) && input.Level2 != "0")
			{
				lormeVan.Set.Produkty.SubiektGT.JakaWaluta(string.Format("CenaNetto{0}", input.Level2), input.Currency2, ref ceny);
			}
			bool isNewProduct2 = input.IsNewProduct;
			if (isNewProduct2)
			{
				if (!ceny.Dodaj())
				{
					result = false;
					this.ErrMsg = string.Format("Błąd przy dodawaniu ceny dla produktu *{0}*. Opis: {1}", input.SKU, ceny.ErrMsg);
				}
			}
			else
			{
				if (!ceny.Zmien())
				{
					result = false;
					this.ErrMsg = string.Format("Błąd przy dodawaniu ceny dla produktu *{0}*. Opis: {1}", input.SKU, ceny.ErrMsg);
				}
			}
			return result;
		}
	}
}
