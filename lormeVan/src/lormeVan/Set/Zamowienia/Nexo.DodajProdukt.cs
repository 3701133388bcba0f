/*
 * Creates one new product in Subiekt Nexo from an order line and returns its data through an out
 * parameter. It first works out the product symbol, which may be built from attribute value ids.
 * It then fills in the name, prices, VAT, unit, barcode, kind and producer, and saves the product
 * once. After that it attaches the line's attributes. Without CzyAtrybutyModel it hands them to
 * the size routine. With CzyAtrybutyModel it finds or creates a model, features and properties,
 * then saves the product a second time. Errors go into the shared ErrMsg field, and the bool
 * result is false whenever any step failed.
 */
using valroDex;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using lormeVan.Set.Produkty;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Narzedzia;
using InsERT.Moria.Sfera;
using InsERT.Mox;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.Validation;
using InsERT.Moria.Kasa;
using InsERT.Moria.Klienci;
using InsERT.Moria.Rozrachunki;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Linq;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
		/// <summary>
		/// Returns true only if every save and attribute step succeeded. towar stays null if the
		/// first product save fails or an exception is thrown. LP and the unused local
		/// cechyAsortymentu have no effect on the result.
		/// </summary>
		private bool DodajProdukt(int LP, StawkaVat VAT, bool czyCecha, string cechaSymbol, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm, Opcje.Linia Ustawienia, out Asortyment towar)
		{
			towar = null;
			// ErrMsg is shared instance state, so it is cleared here so earlier messages don't
			// leak into this call. Some later paths overwrite it and others append to it.
			ErrMsg = string.Empty;
			bool result = true;
			string text = string.Empty;
			// A composite symbol is built only for attribute lines outside model mode. In model
			// mode, or for a plain line, the item symbol is used as is.
			if (czyCecha && !Ustawienia.CzyAtrybutyModel)
			{
				if (cechaSymbol != string.Empty)
				{
					text = cechaSymbol;
				}
				else if (czyCecha)
				{
					int prodCech = 0;
					int prodCech2 = 0;
					Atrybut.Nexo atrybut = new Atrybut.Nexo();
					atrybut.Conn = (Uchwyt)Conn;
					// Both attribute values must be non-empty and CzyAtrybuty set for the two-id
					// symbol.
					if (itm.Atrybut.Wartosc != string.Empty && itm.Atrybut.Wartosc2 != string.Empty && Ustawienia.CzyAtrybuty)
					{
						atrybut.Dodaj($"{itm.Atrybut.Nazwa.Trim()}:{itm.Atrybut.Wartosc.Trim()}", out prodCech);
						atrybut.Dodaj($"{itm.Atrybut.Nazwa2.Trim()}:{itm.Atrybut.Wartosc2.Trim()}", out prodCech2);
						// Example: if CheckSymbol gives ABC, the separator is _ and Dodaj returns
						// ids 5 and 7, text becomes ABC_5_7.
						text = string.Format("{0}{3}{1}{3}{2}", pomoc.CheckSymbol(itm.Symbol, Ustawienia.separatorAtrybutu), prodCech, prodCech2, Ustawienia.separatorAtrybutu);
					}
					else if (itm.Atrybut.Wartosc != string.Empty && itm.Atrybut.Wartosc2 == string.Empty && Ustawienia.CzyAtrybuty)
					{
						atrybut.Dodaj($"{itm.Atrybut.Nazwa.Trim()}:{itm.Atrybut.Wartosc.Trim()}", out prodCech);
						text = string.Format("{0}{2}{1}", pomoc.CheckSymbol(itm.Symbol, Ustawienia.separatorAtrybutu), prodCech, Ustawienia.separatorAtrybutu);
					}
					else
					{
						// This branch is also reached when CzyAtrybuty is off or Wartosc is empty,
						// and it uses only the second name/value pair.
						atrybut.Dodaj(string.Format("{0}:{1}", itm.Atrybut.Nazwa2.Trim(), itm.Atrybut.Wartosc2.Trim()), out prodCech2);
						text = string.Format("{0}{2}{1}", pomoc.CheckSymbol(itm.Symbol, Ustawienia.separatorAtrybutu), prodCech2, Ustawienia.separatorAtrybutu);
					}
					atrybut = null;
				}
			}
			else
			{
				text = itm.Symbol;
			}
			ICechyAsortymentu cechyAsortymentu = null;
			try
			{
				IAsortymenty asortymenty = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
				// The base unit is resolved before the product exists, because it is needed right
				// after creation.
				JednostkaMiary jM = Set.Produkty.Nexo.GetJM(itm.JMs, (Uchwyt)Conn);
				using (IAsortyment asortyment = asortymenty.Utworz())
				{
					// When czyCecha is set in model mode with no cechaSymbol, text equals
					// itm.Symbol, so the symbol stays unchanged.
					if (czyCecha)
					{
						if (cechaSymbol != string.Empty)
						{
							asortyment.Dane.Symbol = cechaSymbol;
						}
						else
						{
							asortyment.Dane.Symbol = text;
						}
					}
					else
					{
						asortyment.Dane.Symbol = itm.Symbol;
					}
					asortyment.Dane.Nazwa = itm.Nazwa;
					if (!string.IsNullOrEmpty(itm.ShortDescription))
					{
						asortyment.Dane.Opis = itm.ShortDescription;
					}
					// A purchase price of zero or below leaves the default evidence price
					// untouched.
					if (itm.CenaZakupu > decimal.Zero)
					{
						asortyment.Dane.CenaEwidencyjna = itm.CenaZakupu;
					}
					asortyment.Dane.StawkaVatSprzedaz = VAT;
					asortyment.Dane.StawkaVatKupno = VAT;
					asortyment.JednostkiMiary.DodajPodstawowaJednostkeMiary(jM);
					if (!string.IsNullOrEmpty(itm.EAN))
					{
						JednostkaMiaryAsortymentu jednostkaPodstawowa = asortyment.JednostkiMiary.PobierzPodstawowaJednostkaMiary();
						// Scans every product's base-unit primary barcode to find one already
						// using this EAN.
						Asortyment asortymentZTymEAN = asortymenty.Dane.Wszystkie().Where((Asortyment a) => a.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod == itm.EAN).FirstOrDefault();
						// The EAN is attached and made primary only when the new unit has no
						// primary barcode and no other product already holds it. Otherwise the
						// product is saved without it.
						if (jednostkaPodstawowa.PodstawowyKodKreskowy == null && asortymentZTymEAN == null)
						{
							KodKreskowy kodKreskowy = new KodKreskowy();
							kodKreskowy.Kod = itm.EAN;
							jednostkaPodstawowa.KodyKreskowe.Add(kodKreskowy);
							jednostkaPodstawowa.PodstawowyKodKreskowy = kodKreskowy;
						}
					}
					if (itm.CenaZakupu > decimal.Zero)
					{
						asortyment.Dane.CenaEwidencyjna = itm.CenaZakupu;
					}
					if (Ustawienia.zamSklepInternetowy)
					{
						asortyment.Dane.SklepInternetowy = true;
					}
					else
					{
						asortyment.Dane.SklepInternetowy = false;
					}
					IRodzajeAsortymentu rodzajeAsortymentu = ((Uchwyt)Conn).PodajObiektTypu<IRodzajeAsortymentu>();
					// Order matters: a set (Komplet) wins over symbol-based service detection.
					// CzyUsluga on the lowercased symbol is consulted only when that first test
					// fails.
					if (Ustawienia.ZestawJezeliNieMa && !itm.CzyUsluga)
					{
						asortyment.Dane.Rodzaj = rodzajeAsortymentu.DaneDomyslne.Komplet;
					}
					else if (itm.CzyUsluga || CzyUsluga(asortyment.Dane.Symbol.ToLower()))
					{
						asortyment.Dane.Rodzaj = rodzajeAsortymentu.DaneDomyslne.Usluga;
						// Services get split mode 0, meaning no batch splitting value is set for
						// them.
						asortyment.Dane.SposobRozbiciaNaPartie = 0;
					}
					else
					{
						asortyment.Dane.Rodzaj = rodzajeAsortymentu.DaneDomyslne.Towar;
					}
					if (!string.IsNullOrEmpty(itm.Producent))
					{
						IPodmioty podmioty = ((Uchwyt)Conn).PodajObiektTypu<IPodmioty>();
						string producentS = itm.Producent;
						// The producer is matched by exact short name.
						Podmiot podmiot = podmioty.Dane.Wszystkie().Where((Podmiot p) => p.NazwaSkrocona == producentS).FirstOrDefault();
						if (podmiot == null)
						{
							// A missing producer is created as a company with a generated number
							// and the short name only.
							IPodmiot podmiot2 = ((Uchwyt)Conn).PodajObiektTypu<Podmioty>().UtworzFirme();
							podmiot2.NadajNumer();
							podmiot2.Dane.NazwaSkrocona = producentS;
							// A failed producer save sets result to false but does not stop the
							// import. ErrMsg is overwritten for each error, so only the last one
							// remains.
							if (!podmiot2.Zapisz())
							{
								foreach (ITypedDataErrorInfo bledy in podmiot2.Bledy)
								{
									foreach (System.Linq.IGrouping<IDataError, string> memberError in bledy.MemberErrors)
									{
										ErrMsg = $"Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za cenę produktu. Producent {itm.Producent}, opis błędu: {memberError.Key}";
										result = false;
									}
								}
							}
							else
							{
								// The company is re-read after saving to obtain the stored entity
								// with its Id.
								podmiot = podmioty.Dane.Wszystkie().Where((Podmiot p) => p.NazwaSkrocona == producentS).FirstOrDefault();
							}
						}
						// The producer is added to suppliers only if it is not listed yet, then
						// set as producer.
						if (asortyment.Dane.Dostawcy().Count((DaneAsortymentuDlaPodmiotu d) => d.Id == podmiot.Id) == 0)
						{
							asortyment.Dostawcy.Dodaj(podmiot);
						}
						asortyment.Producent.Ustaw(podmiot);
						podmiot = null;
						podmioty = null;
					}
					// First save. On failure, errors are appended and the method returns before
					// any attribute work, with towar still null.
					if (!asortyment.Zapisz())
					{
						result = false;
						foreach (ITypedDataErrorInfo bledy2 in asortyment.Bledy)
						{
							foreach (System.Linq.IGrouping<IDataError, string> memberError2 in bledy2.MemberErrors)
							{
								ErrMsg += $"Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za dodawnie produktu. Produkt: {itm.Symbol},  opis błędu: {memberError2.Key}";
							}
						}
						return result;
					}
					// A local buffer collects model-creation errors separately from ErrMsg.
					string errMsg = string.Empty;
					if (itm.Atrybut != null)
					{
						if (!Ustawienia.CzyAtrybutyModel)
						{
							Set.Produkty.Atrybut atrybutRozmiaru = new Set.Produkty.Atrybut
							{
								Cecha = itm.Atrybut.Nazwa,
								Cecha2 = itm.Atrybut.Nazwa2,
								Wartosc = itm.Atrybut.Wartosc,
								Wartosc2 = itm.Atrybut.Wartosc2,
								Symbol = itm.Atrybut.Symbol,
								ProgramID = itm.Atrybut.SubiektId
							};
							// Size mode: the saved product and a copy of the line's attribute are
							// passed on. On failure, that routine's message replaces ErrMsg.
							if (!Set.Produkty.Nexo.DodajRozmiar(asortyment, atrybutRozmiaru, Ustawienia.IdUstawienia, (Uchwyt)Conn, Ustawienia.ConnStr, ref errMsg))
							{
								ErrMsg = errMsg;
								result = false;
							}
						}
						else
						{
							IModele modele = ((Uchwyt)Conn).PodajObiektTypu<IModele>();
							string symbolRodzica = itm.Symbol;
							// If the line symbol equals the attribute symbol, the parent symbol is
							// the text before the first separator character. Example: ABC-S with
							// separator - gives ABC.
							if (itm.Symbol == itm.Atrybut.Symbol && !string.IsNullOrEmpty(Ustawienia.separatorAtrybutu))
							{
								string[] array = itm.Symbol.Split(Ustawienia.separatorAtrybutu.ToCharArray());
								if (array.Length != 0)
								{
									symbolRodzica = array[0];
								}
							}
							// Models are matched by full signature equal to the parent symbol.
							Model model = modele.Dane.Wszystkie().Where((Model a) => a.Sygnatura.PelnaSygnatura == symbolRodzica).FirstOrDefault();
							cechyAsortymentu = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
							IWlasciwosci wlasciwosci = ((Uchwyt)Conn).PodajObiektTypu<IWlasciwosci>();
							IModel imodel = null;
							if (model != null)
							{
								imodel = modele.Znajdz(model);
							}
							bool result2 = false;
							errMsg = string.Empty;
							// No model exists yet, so one is created with the parent symbol as its
							// signature.
							if (imodel == null)
							{
								// The name limit is 252 characters. A longer name is cut to
								// 252 characters.
								int maxLimitNameLen = 255 - 3;
								imodel = modele.Utworz();
								if (maxLimitNameLen < itm.Nazwa.Length)
								{
									imodel.Dane.Nazwa = itm.Nazwa.Substring(0, maxLimitNameLen);
								}
								else
								{
									imodel.Dane.Nazwa = itm.Nazwa;
								}
								imodel.Dane.Sygnatura.PelnaSygnatura = symbolRodzica;
								// A failed model save sets both flags to false. The branch at the
								// end turns errMsg into ErrMsg.
								if (!imodel.Zapisz())
								{
									result2 = false;
									foreach (ITypedDataErrorInfo bledy3 in imodel.Bledy)
									{
										foreach (System.Linq.IGrouping<IDataError, string> memberError3 in bledy3.MemberErrors)
										{
											errMsg += $"Model: {symbolRodzica},  opis błędu: {memberError3.Key}";
											result = false;
										}
									}
								}
								else
								{
									result2 = true;
								}
							}
							else
							{
								result2 = true;
							}
							if (result2)
							{
								string skuWlasciwosci = string.Empty;
								List<Set.Produkty.Nexo.AddWlasciwosc> list = new List<Set.Produkty.Nexo.AddWlasciwosc>();
								// Features are found by case-insensitive name. After creating one,
								// it is re-read by exact name to get the stored entity.
								CechaAsortymentu cechaAsortymenty = cechyAsortymentu.Dane.Wszystkie().Where(a => a.Nazwa.ToLower() == itm.Atrybut.Wartosc.ToLower()).FirstOrDefault();
								if (cechaAsortymenty == null)
								{
									using (ICechaAsortymentu cechaAsortymentu = cechyAsortymentu.Utworz())
									{
										cechaAsortymentu.Dane.Nazwa = itm.Atrybut.Wartosc;
										cechaAsortymentu.Zapisz();
									}
									cechaAsortymenty = cechyAsortymentu.Dane.Wszystkie().Where(a => a.Nazwa == itm.Atrybut.Wartosc).FirstOrDefault();
								}
								// The property symbol for the first attribute is parent plus -00.
								// Example: ABC gives ABC-00.
								skuWlasciwosci = $"{symbolRodzica}-00{string.Empty}";
								if (list.Where((Set.Produkty.Nexo.AddWlasciwosc a) => a.Name == itm.Atrybut.Nazwa && a.SKU == skuWlasciwosci).FirstOrDefault() == null)
								{
									list.Add(new Set.Produkty.Nexo.AddWlasciwosc
									{
										Name = itm.Atrybut.Nazwa,
										SKU = skuWlasciwosci,
										CechaNexo = new List<CechaAsortymentu>
										{
										    cechaAsortymenty
										}
									});
								}
								if (!string.IsNullOrEmpty(itm.Atrybut.Wartosc2))
								{
									CechaAsortymentu cechaAsortymenty2 = cechyAsortymentu.Dane.Wszystkie().Where(a => a.Nazwa.ToLower() == itm.Atrybut.Wartosc2.ToLower()).FirstOrDefault();
									if (cechaAsortymenty2 == null)
									{
									    using (ICechaAsortymentu cechaAsortymentu2 = cechyAsortymentu.Utworz())
									    {
									        cechaAsortymentu2.Dane.Nazwa = itm.Atrybut.Wartosc2;
									        cechaAsortymentu2.Zapisz();
									    }
									    cechaAsortymenty2 = cechyAsortymentu.Dane.Wszystkie().Where(a => a.Nazwa == itm.Atrybut.Wartosc2).FirstOrDefault();
									}
									// The second attribute's property symbol gets suffix 2.
									// Example: ABC-002.
									skuWlasciwosci = $"{symbolRodzica}-00{"2"}";
									if (list.Where((Set.Produkty.Nexo.AddWlasciwosc a) => a.Name == itm.Atrybut.Nazwa2 && a.SKU == skuWlasciwosci).FirstOrDefault() == null)
									{
										list.Add(new Set.Produkty.Nexo.AddWlasciwosc
										{
											Name = itm.Atrybut.Nazwa2,
											SKU = skuWlasciwosci,
											CechaNexo = new List<CechaAsortymentu>
											{
											    cechaAsortymenty2
											}
										});
									}
								}
								if (itm.Atrybut.AdditionalAttribute != null && itm.Atrybut.AdditionalAttribute.Count > 0)
								{
									int numerAtrybutu = 3;
									// numerAtrybutu goes up for every extra attribute, including ones
									// skipped as duplicates, so the suffixes match the attribute
									// positions.
									foreach (emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty xAdditionalAttribute in itm.Atrybut.AdditionalAttribute)
									{
										CechaAsortymentu cechaAsortymenty3 = cechyAsortymentu.Dane.Wszystkie().Where(a => a.Nazwa.ToLower() == xAdditionalAttribute.Wartosc.ToLower()).FirstOrDefault();
										if (cechaAsortymenty3 == null)
										{
											using (ICechaAsortymentu cechaAsortymentu3 = cechyAsortymentu.Utworz())
											{
												cechaAsortymentu3.Dane.Nazwa = xAdditionalAttribute.Wartosc;
												cechaAsortymentu3.Zapisz();
											}
											cechaAsortymenty3 = cechyAsortymentu.Dane.Wszystkie().Where(a => a.Nazwa == xAdditionalAttribute.Wartosc).FirstOrDefault();
										}
										// Extra attributes start at suffix 3. Example: ABC-003,
										// ABC-004.
										skuWlasciwosci = $"{symbolRodzica}-00{numerAtrybutu}";
										if (list.Where((Set.Produkty.Nexo.AddWlasciwosc a) => a.Name == xAdditionalAttribute.Nazwa && a.SKU == skuWlasciwosci).FirstOrDefault() == null)
										{
											list.Add(new Set.Produkty.Nexo.AddWlasciwosc
											{
												Name = xAdditionalAttribute.Nazwa,
												SKU = skuWlasciwosci,
												CechaNexo = new List<CechaAsortymentu>
												{
												    cechaAsortymenty3
												}
											});
										}
										numerAtrybutu++;
									}
								}
								// This one counter numbers model properties and then product
								// properties.
								int lpWlasciwosci = 1;
								foreach (Set.Produkty.Nexo.AddWlasciwosc item in list)
								{
									// Properties are keyed by symbol (the SKU). One is created
									// with the attribute name if missing, then re-read.
									Wlasciwosc wlasciwosc2 = wlasciwosci.Dane.Wszystkie().Where(a => a.Symbol == item.SKU).FirstOrDefault();
									IWlasciwosc wlasciwosc3 = null;
									if (wlasciwosc2 == null)
									{
										wlasciwosc3 = wlasciwosci.Utworz();
										wlasciwosc3.Dane.Nazwa = item.Name;
										wlasciwosc3.Dane.Symbol = item.SKU;
										wlasciwosc3.Zapisz();
										wlasciwosc2 = wlasciwosci.Dane.Wszystkie().Where(a => a.Symbol == item.SKU).FirstOrDefault();
									}
									// Znajdz gives the editable property object needed to link
									// features to it.
									wlasciwosc3 = wlasciwosci.Znajdz(wlasciwosc2);
									foreach (CechaAsortymentu cechaAsortymentu4 in item.CechaNexo)
									{
										using (ICechaAsortymentu cechaAsortymentu5 = cechyAsortymentu.Znajdz(cechaAsortymentu4))
										{
											// A feature is linked to a property only once. The
											// feature is saved only when a link was added.
											if (cechaAsortymentu5.Dane.Wlasciwosci.FirstOrDefault((Wlasciwosc a) => a.Symbol == item.SKU) == null)
											{
												cechaAsortymentu5.Dane.Wlasciwosci.Add(wlasciwosc3.Dane);
												cechaAsortymentu5.Zapisz();
											}
										}
									}
									// The model property is looked up by symbol, so properties
									// that share a name stay apart.
									Wlasciwosc prop4 = wlasciwosci.Dane.Wszystkie().Where(a => a.Symbol == item.SKU).FirstOrDefault();
									// Each property is added to the model once, as required and
									// unique, in list order.
									if (imodel.Dane.WlasciwosciModelu.Count((WlasciwoscModelu a) => a.Wlasciwosc.Id == prop4.Id) == 0)
									{
										WlasciwoscModelu wlasciwoscModelu = new WlasciwoscModelu();
										imodel.Dane.WlasciwosciModelu.Add(wlasciwoscModelu);
										wlasciwoscModelu.LP = lpWlasciwosci;
										wlasciwoscModelu.Unikalna = true;
										wlasciwoscModelu.Wlasciwosc = prop4;
										wlasciwoscModelu.Wymagana = true;
									}
									lpWlasciwosci++;
								}
								// The model is saved, then re-read by signature so the product can
								// reference the stored model.
								imodel.Zapisz();
								model = modele.Dane.Wszystkie().Where((Model a) => a.Sygnatura.PelnaSygnatura == symbolRodzica).FirstOrDefault();
								asortyment.Dane.Model = model;
								foreach (Set.Produkty.Nexo.AddWlasciwosc currentProp in list)
								{
									Wlasciwosc prop4 = wlasciwosci.Dane.Wszystkie().Where(a => a.Symbol == currentProp.SKU).FirstOrDefault();
									// Each list property gets one product property. Existing
									// entries are reused by property Id.
									WlasciwoscAsortymentu wlasciwoscAsortymentu = asortyment.Dane.WlasciwosciAsortymentu.Where((WlasciwoscAsortymentu a) => a.Wlasciwosc.Id == prop4.Id).FirstOrDefault();
									if (wlasciwoscAsortymentu == null)
									{
										wlasciwoscAsortymentu = new WlasciwoscAsortymentu();
										asortyment.Dane.WlasciwosciAsortymentu.Add(wlasciwoscAsortymentu);
										// lpWlasciwosci keeps counting from where the model loop stopped.
										// Product property LP values therefore come after the
										// model's.
										wlasciwoscAsortymentu.LP = lpWlasciwosci;
										wlasciwoscAsortymentu.Wlasciwosc = prop4;
										wlasciwoscAsortymentu.Wymagana = true;
										wlasciwoscAsortymentu.Unikalna = true;
									}
									// The item's first feature is assigned only if the product
									// property has no features yet.
									if (wlasciwoscAsortymentu.CechyAsortymentu.Count == 0)
									{
										wlasciwoscAsortymentu.CechyAsortymentu.Add(currentProp.CechaNexo.FirstOrDefault());
									}
									lpWlasciwosci++;
								}
								// Second product save. It persists the model link and property
								// values, and appends errors to ErrMsg.
								if (!asortyment.Zapisz())
								{
									result = false;
									foreach (ITypedDataErrorInfo bledy4 in asortyment.Bledy)
									{
										foreach (System.Linq.IGrouping<IDataError, string> memberError4 in bledy4.MemberErrors)
										{
											ErrMsg += $"Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za dodawnie produktu/modelu. Produkt: {symbolRodzica},  opis błędu: {memberError4.Key}";
										}
									}
								}
							}
							else
							{
								// Reached when model creation failed. errMsg holds the per-field
								// details.
								ErrMsg = "Błąd podzas tworzenie modelu. " + errMsg;
								result = false;
							}
						}
					}
					// towar is set whenever the first save succeeded, even if later attribute
					// steps made result false.
					towar = asortyment.Dane;
				}
			}
			catch (Exception ex)
			{
				// Any exception replaces ErrMsg with its message and returns false. towar keeps
				// whatever it held at that point.
				ErrMsg = ex.Message;
				result = false;
			}
			return result;
		}
    }
}
