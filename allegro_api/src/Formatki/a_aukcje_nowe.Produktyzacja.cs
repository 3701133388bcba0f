/*
 * Links one shop product to catalogue data fetched through a szablon object and stores what comes
 * back in the local database. The method finds the product row for the current shop and asks
 * szablon.GetParameters for catalogue data. It then saves, in turn, a downloaded description, new
 * image links, a category mapping for the product's group, a replaced category, and parameter
 * values matched against the category's field definitions. Category field definitions are cached
 * in the shared lNewParameters list, so each category is fetched once while that list lives.
 * Failures are reported through the returned MessageProduckyzacja and, when evLog is set, the
 * event log, instead of being thrown.
 */
using allegro_api.Helpers;
using allegro_api.Models;
using allegro_api.obiekty.Allegro;
using AllegroDescriptionEditor;
using bralaVik.Helpers.New;
using lormeVan.Get.Produkty;
using emoToolKit;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Parameters;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;
using ListViewDataItem = Telerik.WinControls.UI.ListViewDataItem;

namespace allegro_api.Formatki
{
	public partial class a_aukcje_nowe : RadForm
	{

		#region Produktyzacja

		/// <summary>
		/// Metoda dokonujący produktyzacji produkuktów.
		/// </summary>
		MessageProduckyzacja Produktyzacja(lormeVan.Get.Produkty.AllegroViewModel nItem, allegro_api.obiekty.Interfejs.IAukcjeKategorie wystaw, AllegroContext dc)
		{
            // Starts as success, so a product that is not found in this shop returns "OK" without
            // any work being done.
            var errorMessage = new MessageProduckyzacja { Error = false, Message = "OK" };
            try
            {
                // The row must belong to the shop in IdUstawienia and is matched on ap_Subiekt and
                // ap_Wirtualny, not on ap_Id.
                var produkt = dc.allegro_produkty.FirstOrDefault(a =>
                a.ap_Subiekt == nItem.ap_Subiekt &&
                a.ap_Wirtualny == nItem.ap_Wirtualny &&
                a.ap_Sklep == IdUstawienia);

				if (produkt != null)
                {
					var _aukcje = new allegro_api.obiekty.Allegro.szablon(ConnStrEmo)
					{
						OnConnecting = true,
						PartNo = nItem.PartNo,
						ProgramId = IdProgramu,
						Produkt = 0,
						App = AppName,
						Nazwa = nItem.Nazwa,
						Symbol = nItem.Symbol,
						Kategoria = "0",
						PermissionForCategory = uAllegro.PermissionForCategory,
						PermissionForMPNSearch = uAllegro.PermissionForMPNSearch,
					};
					// Only an EAN that is valid after trimming is passed to szablon; otherwise its
					// EAN stays unset.
					if(emoToolKit.objekty.ean.IsValidEan(nItem.EAN.Trim()))
					{
						_aukcje.EAN = nItem.EAN.Trim();
					}						

					// A null result means no catalogue data was found, which the else branch turns
					// into an error result.
					var _apr = _aukcje.GetParameters(IdUstawienia, uAllegro, ConnStrEmo, ConnStr);
					

					if(_apr!=null)
					{
						// A NowaKategoria already set on szablon takes precedence; the category
						// from the returned data is used only when it is empty.
						if (string.IsNullOrEmpty(_aukcje.NowaKategoria))
						{
							_aukcje.NowaKategoria = _apr.category.id;
						}
						
						// When the category is missing from the local table, getCategory is null
						// and the whole field, mapping and category block below is skipped.
						var getCategory = dc.allegro_categories.FirstOrDefault(a => a.Id == _aukcje.NowaKategoria);

						if (uAllegro.DownloadDescription)
						{
							if(!string.IsNullOrEmpty(_aukcje.Opis))
                            {

								// The description is written only when the settings ask for it and
								// one was returned, and it is saved immediately with a single-row
								// update.
								var _prod = dc.allegro_produkty.FirstOrDefault(a => a.ap_Id == nItem.ap_Id && a.ap_Sklep == IdUstawienia);
								if (_prod != null)
                                {
									_prod.ap_NowyOpisAllegro = _aukcje.Opis;
									dc.SingleUpdate(_prod);
								}
                            }							
						}

						if(_apr.images!=null && _apr.images.Length>0)
						{
							var lZdjecia = new List<allegro_zdjecia>();
							byte kol = 1;
							foreach (Image i in _apr.images)
							{
								// Images are matched by URL per product, so only links not already
								// stored for this product get a new row.
								var istniejace = dc.allegro_zdjecias.FirstOrDefault(a=> a.Produkt == nItem.ap_Id && a.Hyperlink == i.url);
								kol += (byte)dc.allegro_zdjecias.AsNoTracking().Where(a => a.Produkt == nItem.ap_Id).Count();
                                if(istniejace==null)
                                {
									lZdjecia.Add(new allegro_zdjecia
									{
										Aktywny = true,
										Hash = "allegro.pl",
										Hyperlink = i.url,
										Produkt = nItem.ap_Id,
										Kolejnosc = kol,
										Wygasa = DateTime.Now.AddYears(10)
									});
								}
								kol++;
							}
							if(lZdjecia.Count>0)
							{
								// All new image rows are written in one bulk insert, and only when
								// there is at least one.
								dc.BulkInsert(lZdjecia);
							}
							lZdjecia = null;
						}

						if (!string.IsNullOrEmpty(_aukcje.NowaKategoria) && getCategory!=null)
						{
							var polaKategorii = new List<AdditionalField>();

							// Reuses cached field definitions for this category; on a miss they
							// are fetched once through wystaw and added to lNewParameters.
							var parametryKategorii = lNewParameters.Where(a => a.Kategoria == getCategory.Id).FirstOrDefault();
							polaKategorii = new List<AdditionalField>();
							if (parametryKategorii == null)
							{
								polaKategorii = wystaw.PobierzPolaKat(new List<string> { getCategory.Id }, null);
								parametryKategorii = new NewParameters
								{
									Kategoria = getCategory.Id,
									Fields = polaKategorii
								};
								lNewParameters.Add(parametryKategorii);
							}
							else
							{
								polaKategorii = parametryKategorii.Fields;
							}

							if (nItem.Grupa.HasValue)
							{
								if (nItem.Grupa.Value > 0)
								{
									// A group above zero gets a mapping to this category and shop
									// only if none exists, filled with the default delivery price,
									// template, price level and Buy Now settings.
									if (!dc.allegro_categories_map.AsNoTracking().Any(a => a.akm_Mapa == nItem.Grupa && a.akm_Sklep == IdUstawienia && a.akm_Kategoria == getCategory.Id))
									{
										var ac_map = new allegro_category_map
										{
											akm_Mapa = nItem.Grupa.Value,
											akm_MapaCecha = 0,
											akm_Cennik = uAllegro.DefaultDeliveryPrice,
											akm_Szablon = uAllegro.DefaultTemplate,
											akm_PoziomCenowy = uAllegro.DefaultPoziomCenowy,
											akm_KupTeraz = uAllegro.DefaultKupTeraz,
											akm_Sklep = IdUstawienia,
											akm_Kategoria = getCategory.Id
										};
										dc.SingleInsert(ac_map);
									}
								}
							}

							// The stored category is overwritten only when the settings grant
							// category permission and szablon flags ReplaceCategory.
							if (uAllegro.PermissionForCategory && _aukcje.ReplaceCategory)
							{
								var produktDoZmiany = dc.allegro_produkty.FirstOrDefault(a => a.ap_Id == nItem.ap_Id && a.ap_Sklep == IdUstawienia);
								if (produktDoZmiany != null)
								{
									produktDoZmiany.ap_Category = _aukcje.NowaKategoria;
									dc.SingleUpdate(produktDoZmiany);
								}
							}

							if (polaKategorii.Count>0 && _apr.parameters != null && _apr.parameters.Length>0)
							{
								var ldodaj = new List<allegro_produkty_pola_wartosci>();

								// The join keeps only parameters whose id matches a field defined
								// for the category; any others are dropped.
								foreach (var x in _apr.parameters.Join(polaKategorii, c => c.checkFID.id, d => d.AllegroField.id, (c, d) => new { _parameter = c, field = d }).ToList())
								{
									// If a field id repeats, only its first occurrence is stored.
									if (ldodaj.Where(a => a.apw_Fid == x._parameter.checkFID.id.ToString()).Count() == 0)
									{
										var inserts = new allegro_produkty_pola_wartosci
										{
											apw_Fid = x._parameter.checkFID.id.ToString(),
											apw_Pole = x._parameter.checkFID.name,
											apw_Produkt = nItem.ap_Id
										};

										if (x._parameter.checkFID.valuesIds != null && x._parameter.checkFID.valuesIds.Length > 0)
										{
											if (x.field.multipleChoices != null && x.field.multipleChoices.Value)
											{
												// Multi-choice ids are turned into stored names and
												// joined with ';', trailing one included, so ids
												// named "Red" and "Blue" give "Red;Blue;". Ids with
												// no stored name are skipped.
												string wartosc = string.Empty;
												foreach (string v in x._parameter.checkFID.valuesIds)
												{
													var ItemValue = dc.allegro_pola_dodatkowe_wartosci.FirstOrDefault(a => a.pdw_Pole == x.field.Id && a.pdw_ParamValues == v);
													if (ItemValue != null)
													{
														wartosc += ItemValue.pdw_Nazwa + ";";
													}
												}
												inserts.apw_Wartosc = wartosc;
											}
											else
											{
												// Single-choice fields store the raw first value id,
												// not its name.
												inserts.apw_Wartosc = x._parameter.checkFID.valuesIds[0];
											}
										}
										else if (x._parameter.checkFID.values != null && x._parameter.checkFID.values.Length > 0)
										{
											// Fields whose name starts with "ean" prefer the value
											// equal to the product's EAN and otherwise keep the
											// first. For example, values ["111","222"] with EAN
											// "222" give "222".
											if (x._parameter.checkFID.name.ToLower().StartsWith("ean"))
											{
												inserts.apw_Wartosc = x._parameter.checkFID.values[0];
												foreach (string v in x._parameter.checkFID.values)
												{
													if (_aukcje.EAN == v)
													{
														inserts.apw_Wartosc = v;
													}
												}
											}
											else
											{
												inserts.apw_Wartosc = x._parameter.checkFID.values[0];
											}
										}

										ldodaj.Add(inserts);
									}
								}

								// For the field with Allegro id 11323, a row is added with the
								// DefaultStan setting only when that id appears in the field's
								// dictionary.
								var poleStanu = polaKategorii.Where(a => a.Allegro == "11323").FirstOrDefault();
								if (poleStanu != null)
								{
									var defaultStan = uAllegro.DefaultStan;
									if (poleStanu.AllegroField != null)
									{
										if (poleStanu.AllegroField.dictionary.Length > 0)
										{
											foreach (var x in poleStanu.AllegroField.dictionary.Where(x => x.id == defaultStan))
											{
												var inserts = new allegro_produkty_pola_wartosci
												{
													apw_Fid = poleStanu.Allegro,
													apw_Pole = poleStanu.Nazwa,
													apw_Produkt = nItem.ap_Id,
													apw_Wartosc = x.id
												};
												ldodaj.Add(inserts);
											}
										}
									}
								}

								if (ldodaj.Count>0)
								{
									// The collected values are inserted or updated in one call,
									// and the empty options lambda leaves the library defaults in
									// place.
									dc.BulkMerge(ldodaj, a =>
									{
									});
								}
								ldodaj = null;
							}
						}						
					}
					else
					{
						// The message carries id, symbol, EAN and name so the missing product can
						// be identified.
						errorMessage.Error = true;
						errorMessage.Message = $"Brak informacji o produktyzacji produktu w bazie allegro.{Environment.NewLine} Id: {nItem.ap_Id}, Symbol:*{nItem.Symbol}*, EAN: *{nItem.EAN}*{Environment.NewLine}Nazwa:{nItem.Nazwa} ";

						if (evLog != null)
						{
							evLog.WriteEntry($"Brak informacji o produktyzacji produktu w bazie allegro.{Environment.NewLine} Id: {nItem.ap_Id}, Symbol:*{nItem.Symbol}*, EAN: *{nItem.EAN}*{Environment.NewLine}Nazwa:{nItem.Nazwa} ", EventType.Error);
						}
					}
					_apr = null;
				}
            }
            catch (Exception ex)
            {
                // Any exception becomes an error result. Rows already written by the earlier
                // single and bulk calls stay written, because no transaction wraps them here.
                errorMessage.Message = $"Błąd podczas produktyzacji. Symbol:{nItem.Symbol} Opis: {ex.Message}.";
                errorMessage.Error = true;
                if (evLog != null)
                {
                    evLog.WriteEntry($"Błąd podczas produktyzacji. Symbol:{nItem.Symbol} Opis: {ex.Message}.", EventType.Error);
                }
            }
            return errorMessage;
		}

		#endregion
	}
}
