/*
 * Exports ERP products to the configured web shop for this form, run on a BackgroundWorker. It
 * first reads shop-specific data from the local database: custom field values, attribute groups,
 * warehouses and categories. It then folds the uProdukty settings into an Options object, which a
 * non-blank CoAktualizowac string can narrow, and creates an emoToolKit.Eksport.produkt that
 * queues and sends the data. Products marked for update whose id appears in the ERP dictionary are
 * converted one by one, with any variants, through EksportProduktPrzetworz, queued with Dodaj and
 * pushed with Aktualizacja in batches. After the loop a last Aktualizacja sends the rest,
 * Ukrywanie may run, the shop cache is updated and a mail report can be sent, while form fields
 * such as lProdukty, errMsg, Products and PaczkaAktualizowanych are read or written along the way.
 */
using lormeVan.Get.Produkty;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Diagnostics;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using lormeVan.Get;
using emoToolKit.Eksport;
using subiekt2sklep.model;
using emoToolKit.Eksport.Interface.Produkt;
using emoToolKit.objekty.ERP.wyslij;
using emoToolKit.objekty.AB;
using Tools = bralaVik.Helpers.Tools;
using emoToolKit.Data.S2S;
using emoToolKit.Data;
using EntityState = System.Data.Entity.EntityState;
using Helpers = bralaVik.Helpers;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading;
using System.Transactions;
using Telerik.Windows.Data;
using static subiekt2sklep.model.ralrotro;
using System.Collections.Concurrent;

namespace subiekt2sklep.Formatki
{
	public partial class s_produkty : RadForm
	{
		public void NowyEksport(System.ComponentModel.BackgroundWorker worker)
		{
			// errMsg is a form field, so clearing it drops any message from an earlier run.
			// Feature loading and grouping below may set it again.
			errMsg = string.Empty;
			try
			{
				// Batch size for sending; an IleSzybka of 0 means the default of 200 products per
				// batch.
				int rozmiarPaczki = uProdukty.IleSzybka == 0 ? 200 : uProdukty.IleSzybka;
				// Factory object for the ERP program in IdProgramu. It is used only to resolve the
				// marker choice and to read custom field values, and is released at the end of the
				// region.
				var produkt = lormeVan.Get.Fabryka.GetProdukt(IdProgramu);
				var wyborZnacznika = produkt.getZnacznik(uProdukty.WyborZnacznika.ToString());

                #region Custom Fields S2S

                // Custom field values keyed by ERP product id. The whole dictionary is handed to
                // every EksportProduktPrzetworz call so each product can look up its own list.
                Dictionary<int, List<CustomFieldValue>> lAdditionalProductFields = new Dictionary<int, List<CustomFieldValue>>();
                using (var db = new ralrotro(ConnStrEmo))
				{

                    // Only fields of this shop setting not flagged for export (false or null) and
                    // with a real own-field name are read. An empty name or "<brak>" drops the
                    // row.
                    var fields = db.additional_fields.Where(a => a.addf_Sklep == IdUstawienia && (a.addf_Export == false || a.addf_Export == null) && a.addf_PoleWlasne != null && a.addf_PoleWlasne != "" && a.addf_PoleWlasne != "<brak>").ToList();
                    if (fields.Count > 0)
                    {
                        // The factory object needs the ERP connection string before
                        // GetProductCustomFields can query it.
                        produkt.ConnStr = ConnStr;
                        // The ERP field names and the own-field names are passed as two parallel
                        // lists built from the same rows in the same order.
                        foreach (var pf in produkt.GetProductCustomFields(fields.Select(a => a.addf_PoleERP).ToList(), fields.Select(a=>a.addf_PoleWlasne).ToList()))
                        {
                            // The first value for a product creates its list and later values are
                            // appended. A product with three matching fields ends up with three
                            // entries under one key.
                            if (!lAdditionalProductFields.ContainsKey(pf.ProductId))
                            {
                                lAdditionalProductFields[pf.ProductId] = new List<CustomFieldValue>();
                            }
                            lAdditionalProductFields[pf.ProductId].Add(pf);
                        }
                    }
                }

                produkt = null;
                #endregion




                var cbDostCzas = uProdukty.cbProdDostCzas;
                var cbNieCzas = uProdukty.cbProdNieCzas;
                var mTxtDostIle = uProdukty.mTxtProdDostIle;
                var mTxtNieIle = uProdukty.mTxtProdNieIle;
                // dataEksportu is a form field holding the start time of this run.
                dataEksportu = DateTime.Now;
                // A hash of the current tick count serves as the batch identifier of this run. It
                // goes into Options.PaczkaSK and into the final report.
                PaczkaAktualizowanych = plik.HashString(DateTime.Now.Ticks.ToString());
                var dataPrzed = System.DateTime.Now;

                // dataPrzed is moved one minute back from the start, so a run started at 10:00:30
                // passes 09:59:30 to Ukrywanie at the end.
                dataPrzed = dataPrzed.Add(new TimeSpan(0, -1, 0));

                List<grupaAtrybutow> lAtrybuty = new List<grupaAtrybutow>();
				// Attribute groups are loaded when attributes are exported or when any product has
				// an EAN whose length is not 13. A single 12-character EAN is enough to load them
				// even with exportAtrybutu off.
				if (exportAtrybutu || lProdukty.Where(a => a.EAN.Length != 13).Count() > 0)
				{
                    using (var db = new ralrotro(ConnStrEmo))
                    {
                        foreach (var cechy in db.cechy.Where(c => c.c_Sklep == IdUstawienia).ToList())
                        {
                            grupaAtrybutow gtmp = new grupaAtrybutow { Id = cechy.c_Id, Atrybut = cechy.c_Nazwa, Grupa = cechy.c_Grupa };
                            lAtrybuty.Add(gtmp);
                        }
                    }
                }

                // When UsunImg is set, every stored shop image record of this setting is removed
                // in one bulk delete before the export starts.
                if (UsunImg)
				{
					using (var db = new ralrotro(ConnStrEmo))
					{
						db.BulkDelete(db.zdjecia_w_sklepie.Where(a => a.zws_IdUstawienia == IdUstawienia));
					}
				}

                var lMagazyny = new List<magazyny_kolejnosc>();
				using (var db = new ralrotro(ConnStrEmo))
				{
					// Only warehouses enabled for export and mapped to a positive shop warehouse
					// id are passed on to product processing.
					lMagazyny = db.magazyny_kolejnosc.Where(a => a.mag_SklepId == IdUstawienia && a.mag_Eskport == true && a.mag_ShopWarehouse != null && a.mag_ShopWarehouse > 0).ToList();
				}

				var lKategoria = new List<model.kategorie>();
				using (var db = new ralrotro(ConnStrEmo))
				{
					lKategoria = db.kategorie.Where(c => c.kat_Sklep == IdUstawienia).ToList();
				}

                // These locals copy the uProdukty settings once, so the Options object below is
                // built from one snapshot.
                bool tylkoSymbol = uProdukty.SymbolToId;
                bool brakSKU = uProdukty.SklepSymbolFK;
                bool bezPromocji = uProdukty.SklepBezPromocji;
                bool UOM2Option = uProdukty.UOM2Option;
                bool SendShortDescriptionFromBaseLinker = uProdukty.SendShortDescriptionBaseLinker;
				bool WyslijOpcjeDoProduktu = uProdukty.WyslijOpcjeDoProduktowRedcart;
                bool updateSameSKUProducts = uProdukty.SklepUpdateSameSKU;
                bool replacePurchasePrice = uProdukty.ReplacePurchasePrice;
                bool actPromotionImagesWithoutMain = PromocjaBezGlownej;
				// Options carries the switches the exporter uses. CzyAktualizowac holds one flag
				// per product field that may be updated in the shop.
				Options opcjeEksportuProduktu = new Options()
				{
					CzyCenaBrutto = aktEksportBrutto,
					gradacjaUsun = usunGradacje,
					imgUsun = usunImg,
					PaczkaSK = PaczkaAktualizowanych,
					PromocjaBezGlownej = actPromotionImagesWithoutMain,
					SendAtrybuty = exportAtrybutu,
					SymbolToId = tylkoSymbol,
					TylkoStan = aktTylkoStan,
                    czyAktualizowacProduktySklep = true,
					ukryjNiezaktualizowane = ukryjNiezaktualizowane,
					SymbolFK = brakSKU,
                    updateSameSKUProducts = updateSameSKUProducts,
                    bezPromocji = bezPromocji,
					WyslijOpcjeDoProduktowRedcart = WyslijOpcjeDoProduktu,
					CzyWymusicSzukanieProduktowPoEAN = uProdukty.SzukajPoKodzieKreskowymProdukty,
					BaselinkerForceQty = uProdukty.BaseLinkerQtySet,
					CzyDebugMode = uProdukty.DebugMode,
					CzyNowaMetodaCzasyDostepnosci = uProdukty.NowaMetodaCzasyDostepnosci,
					NewShoperPromo = uProdukty.NewShoperPromo,
					UOM2Option = UOM2Option,
					ReplacePurchasePrice = replacePurchasePrice,
					EnableUrlEncode = uProdukty.EnableUrlEncode,
					RemoveDuplicteProduct = uProdukty.RemoveDuplicateProduct,
					IAI_OrderReservation = uProdukty.IAIOrderReservation,
                    SendShortDescriptioBaseLinker = SendShortDescriptionFromBaseLinker,
                    GetProductNameFromHTMLTitle = uProdukty.GetProductNameFromHTMLTitle,
                    CacheNotExistProduct = uProdukty.RemoveNotExistsProducts,
                    CacheVariantProduct = uProdukty.CacheVariantProduct,
                    CacheProduct = uProdukty.CacheProduct,
                    CzyPorownanieCache = uProdukty.CzyPorownanieCache,
                    CzyAktualizowac = new emoToolKit.Eksport.Interface.Produkt.CzyAktualizowac()
					{
						UsunKategorie = uProdukty.UsunKategorie,
						Cena = uProdukty.CzyCena,
						CenaSRP = uProdukty.CzyCenaSRP,
						CzasDostepnosci = uProdukty.CzyCzasDostepnosci,
						Dostepnosc = uProdukty.CzyDostepnosc,
						EAN = uProdukty.CzyEAN,
						JM = uProdukty.CzyJM,
						Kategoria = uProdukty.CzyKategoria,
						KrotkiOpis = uProdukty.CzyKrotkiOpis,
						Nazwa = uProdukty.CzyNazwa,
						Opis = uProdukty.CzyOpis,
						Producent = uProdukty.CzyProducent,
						SEO = uProdukty.CzySEO,
						Stan = uProdukty.CzyStan,
						VAT = uProdukty.CzyVAT,
						Wage = uProdukty.CzyWaga,
						Widocznosc = uProdukty.CzyWidocznosc,
                        ChannelDefault = uProdukty.SyliusChannelDefault,
                        Priorytet = uProdukty.CzyPriorytety,
                        AdditionalOptions = uProdukty.CzyDodatkoweOpcjeProduktu,
                        Wymiary = uProdukty.CzyWymiary,
                        VATSzybka = uProdukty.CzyVATSzybka,
                        CenaSzybka = uProdukty.CzyCenaSzybka,
                        CenaSzybkaAtr = uProdukty.CzyCenaSzybkaAtr,
                        SRPSzybka = uProdukty.CzySRPSzybka,
                        StanSzybka = uProdukty.CzyStanSzybka,
                        WidokSzybka = uProdukty.CzyWidokSzybka,
                        StatusSzybka = uProdukty.CzyStatusSzybka,
                        CzasSzybka = uProdukty.CzyCzasSzybka,
                        Polecany = uProdukty.CzyPolecany
                    }
				};
				// A non-blank CoAktualizowac overrides the field flags taken from uProdukty. Each
				// flag handled here is first cleared and then set only if its name appears in the
				// string, so "Stan" alone leaves Stan as the only flag this block turns on.
				if (!string.IsNullOrWhiteSpace(CoAktualizowac))
				{
					// CenaSzybkaAtr is neither cleared nor set here, so it keeps the value taken
					// from uProdukty.
					opcjeEksportuProduktu.CzyAktualizowac.VATSzybka = false;
					opcjeEksportuProduktu.CzyAktualizowac.CenaSzybka = false;
					opcjeEksportuProduktu.CzyAktualizowac.SRPSzybka = false;
					opcjeEksportuProduktu.CzyAktualizowac.StanSzybka = false;
					opcjeEksportuProduktu.CzyAktualizowac.WidokSzybka = false;
					opcjeEksportuProduktu.CzyAktualizowac.StatusSzybka = false;
					opcjeEksportuProduktu.CzyAktualizowac.CzasSzybka = false;
					opcjeEksportuProduktu.CzyAktualizowac.Polecany = false;

					if (CoAktualizowac.Contains("VATSzybka")) { opcjeEksportuProduktu.CzyAktualizowac.VATSzybka = true; } else { }
					if (CoAktualizowac.Contains("CenaSzybka")) { opcjeEksportuProduktu.CzyAktualizowac.CenaSzybka = true; } else { }
					if (CoAktualizowac.Contains("SRPSzybka")) { opcjeEksportuProduktu.CzyAktualizowac.SRPSzybka = true; } else { }
					if (CoAktualizowac.Contains("StanSzybka")) { opcjeEksportuProduktu.CzyAktualizowac.StanSzybka = true; } else { }
					// The token in the string is "WidocznoscSzybka", while the flag it sets is
					// WidokSzybka.
					if (CoAktualizowac.Contains("WidocznoscSzybka")) { opcjeEksportuProduktu.CzyAktualizowac.WidokSzybka = true; } else { }
					if (CoAktualizowac.Contains("StatusSzybka")) { opcjeEksportuProduktu.CzyAktualizowac.StatusSzybka = true; } else { }
					if (CoAktualizowac.Contains("CzasSzybka")) { opcjeEksportuProduktu.CzyAktualizowac.CzasSzybka = true; } else { }
					if (CoAktualizowac.Contains("Polecany")) { opcjeEksportuProduktu.CzyAktualizowac.Polecany = true; } else { }

					// ChannelDefault is not part of this reset and keeps its uProdukty value.
					opcjeEksportuProduktu.CzyAktualizowac.Nazwa = false;
					opcjeEksportuProduktu.CzyAktualizowac.Opis = false;
					opcjeEksportuProduktu.CzyAktualizowac.KrotkiOpis = false;
					opcjeEksportuProduktu.CzyAktualizowac.SEO = false;
					opcjeEksportuProduktu.CzyAktualizowac.Producent = false;
					opcjeEksportuProduktu.CzyAktualizowac.Kategoria = false;
					opcjeEksportuProduktu.CzyAktualizowac.UsunKategorie = false;
					opcjeEksportuProduktu.CzyAktualizowac.VAT = false;
					opcjeEksportuProduktu.CzyAktualizowac.JM = false;
					opcjeEksportuProduktu.CzyAktualizowac.Cena = false;
					opcjeEksportuProduktu.CzyAktualizowac.CenaSRP = false;
					opcjeEksportuProduktu.CzyAktualizowac.Stan = false;
					opcjeEksportuProduktu.CzyAktualizowac.Wage = false;
					opcjeEksportuProduktu.CzyAktualizowac.EAN = false;
					opcjeEksportuProduktu.CzyAktualizowac.Widocznosc = false;
					opcjeEksportuProduktu.CzyAktualizowac.Dostepnosc = false;
					opcjeEksportuProduktu.CzyAktualizowac.CzasDostepnosci = false;
					opcjeEksportuProduktu.CzyAktualizowac.Priorytet = false;
                    opcjeEksportuProduktu.CzyAktualizowac.Wymiary = false;
                    opcjeEksportuProduktu.CzyAktualizowac.AdditionalOptions = false;
                    // Because these are substring checks, "StanSzybka" turns on Stan,
                    // "VATSzybka" turns on VAT, "WidocznoscSzybka" turns on Widocznosc, and
                    // "CzasDostepnosci" turns on Dostepnosc. Opis and Cena skip the longer names
                    // that contain them.
                    if (CoAktualizowac.Contains("Nazwa")) { opcjeEksportuProduktu.CzyAktualizowac.Nazwa = true; } else { }
					// Example: "KrotkiOpis" alone leaves Opis false, while "KrotkiOpis,Opis" turns
					// on both Opis and KrotkiOpis.
					if (CoAktualizowac.Replace("KrotkiOpis", "").Contains("Opis")) { opcjeEksportuProduktu.CzyAktualizowac.Opis = true; } else { }
					if (CoAktualizowac.Contains("KrotkiOpis")) { opcjeEksportuProduktu.CzyAktualizowac.KrotkiOpis = true; } else { }
					if (CoAktualizowac.Contains("SEO")) { opcjeEksportuProduktu.CzyAktualizowac.SEO = true; } else { }
					if (CoAktualizowac.Contains("Producent")) { opcjeEksportuProduktu.CzyAktualizowac.Producent = true; } else { }
					if (CoAktualizowac.Contains("Kategoria")) { opcjeEksportuProduktu.CzyAktualizowac.Kategoria = true; } else { }
					// "UsunKategorie" does not contain "Kategoria", so it does not turn on
					// Kategoria by itself.
					if (CoAktualizowac.Contains("UsunKategorie")) { opcjeEksportuProduktu.CzyAktualizowac.UsunKategorie = true; } else { }
					if (CoAktualizowac.Contains("VAT")) { opcjeEksportuProduktu.CzyAktualizowac.VAT = true; } else { }
					if (CoAktualizowac.Contains("JM")) { opcjeEksportuProduktu.CzyAktualizowac.JM = true; } else { }
					// Example: "CenaSRP,CenaSzybka" becomes "," after both removals, so Cena stays
					// false while CenaSRP and CenaSzybka are turned on.
					if (CoAktualizowac.Replace("CenaSRP", "").Replace("CenaSzybka", "").Contains("Cena")) { opcjeEksportuProduktu.CzyAktualizowac.Cena = true; } else { }
					if (CoAktualizowac.Contains("CenaSRP")) { opcjeEksportuProduktu.CzyAktualizowac.CenaSRP = true; } else { }
					if (CoAktualizowac.Contains("Stan")) { opcjeEksportuProduktu.CzyAktualizowac.Stan = true; } else { }
					// The token here is "Waga" for the Wage flag, and further down "Priorytety"
					// sets the Priorytet flag.
					if (CoAktualizowac.Contains("Waga")) { opcjeEksportuProduktu.CzyAktualizowac.Wage = true; } else { }
					if (CoAktualizowac.Contains("EAN")) { opcjeEksportuProduktu.CzyAktualizowac.EAN = true; } else { }
					if (CoAktualizowac.Contains("Widocznosc")) { opcjeEksportuProduktu.CzyAktualizowac.Widocznosc = true; } else { }
					if (CoAktualizowac.Contains("Dostepnosc")) { opcjeEksportuProduktu.CzyAktualizowac.Dostepnosc = true; } else { }
					if (CoAktualizowac.Contains("CzasDostepnosci")) { opcjeEksportuProduktu.CzyAktualizowac.CzasDostepnosci = true; } else { }
					if (CoAktualizowac.Contains("Priorytety")) { opcjeEksportuProduktu.CzyAktualizowac.Priorytet = true; } else { }
                    if (CoAktualizowac.Contains("Wymiary")) { opcjeEksportuProduktu.CzyAktualizowac.Wymiary = true; } else { }
                    if (CoAktualizowac.Contains("AdditionalOptions")) { opcjeEksportuProduktu.CzyAktualizowac.AdditionalOptions = true; } else { }
                }

                // Cached ERP product list for this setting. It is given to the exporter and
                // checked by symbol in the loop to skip products.
                var outCache = CacheFromERP(IdUstawienia);

                // The exporter collects products through Dodaj, sends them with Aktualizacja, and
                // later runs Ukrywanie and UpdatenCache. The first argument is passed as a fixed
                // name.
                emoToolKit.Eksport.produkt eksportProduktu = new emoToolKit.Eksport.produkt("ukryj_niezaktualizowane_produkty_w_sklepie", IdUstawienia, outCache, lAtrybuty, opcjeEksportuProduktu, uWebserwis, uProdukty, ConnStrEmo, evLog);

                


                // The worker is handed on to the exporter as well as being checked for
                // cancellation in the loop below.
                eksportProduktu.Worker = worker;
                // Progress total: the number of products in lProdukty marked for insert (I) or
                // update (U).
                eksportProduktu.IloscDoAktualizacji = lProdukty.Where(a => a.Operation == lormeVan.Get.Produkty.ProductViewModel.OperationType.I || a.Operation == lormeVan.Get.Produkty.ProductViewModel.OperationType.U).OrderBy(a => a.Symbol).Count();

				eksportProduktu.uFTP = uFTP;
				eksportProduktu.uObrazki = uObrazki;

				// Counts products handled in the loop, starting at 1, and drives the send at every
				// rozmiarPaczki-th product. iloscDoNastepnejPaczki counts the variants queued
				// since the last send.
				int iloscWyslanychPackage = 1;
				int iloscDoNastepnejPaczki = 0;
				// Dictionary entries read by the exporter. They decide which products take part
				// below and which cache entries are written before export.
				var lDictionaryErp = eksportProduktu.GetDane(false);

                if(lDictionaryErp.Count > 0)
                {
                    var lDictionaryErpOld = lDictionaryErp.Where(a => a.Operation == DictionaryShop.OperationType.I && !String.IsNullOrEmpty(a.IdSklep) && a.IdSklep != "0").ToList();
                    if(lDictionaryErpOld.Count > 0)
                    {
                        UpdateCache(lDictionaryErpOld, IdUstawienia, evLog);
                    }
                }



				bool withoutVerificationEAN = uProdukty.ProductsWithOutVerificationEAN;
				var xProdukty = new List<emoToolKit.Data.S2S.ProductModelView>();
				bool alwaysItem = uProdukty.AlwaysItem;

                // Only products with operation U whose ProductId equals the IdSklep of some
                // dictionary entry take part. For example, ProductId 57 matches an entry with
                // IdSklep "57", while entries with null or "0" never match.
                foreach(var pmv in lProdukty.Where(a=>a.Operation == lormeVan.Get.Produkty.ProductViewModel.OperationType.U && lDictionaryErp.Count(b=>b.IdSklep != null && b.IdSklep != "0" && b.IdSklep.ToString() == a.ProductId.ToString()) > 0).ToList()) 
                {
                    // Each selected product is copied into a ProductModelView with operation U and
                    // an empty ParentSymbol. Only the fields set below are copied from the source
                    // product.
                    emoToolKit.Data.S2S.ProductModelView pm = new emoToolKit.Data.S2S.ProductModelView();

                    pm.Symbol = pmv.Symbol;
                    pm.Name = pmv.Name;
                    pm.Operation = emoToolKit.Data.S2S.ProductModelView.OperationType.U;
                    pm.ProductId = pmv?.ProductId ?? 0;
                    pm.Unit = pmv.Unit;
                    pm.IdCzasJest = pmv.IdCzasJest?.ToString();
                    pm.EAN = pmv.EAN;
                    pm.VatClass = pmv.VatClass;
                    pm.VatId = pmv.VatId;
                    pm.VatValue = pmv.VatValue;
					pm.Weight = pmv.Weight;
                    
					pm.ParentSymbol = string.Empty;

                    // The AlwaysItem setting from uProdukty travels with each product into
                    // processing.
                    pm.alwaysItem = alwaysItem;

                    // With AddOnlyNewProduct, an insert entry is queued only if s2s.GetProduct
                    // finds no product with that symbol; every other entry is queued directly.
                    if (uProdukty.AddOnlyNewProduct && pm.Operation == ProductModelView.OperationType.I)
                    {
                        var op = emoToolKit.Eksport.s2s.GetProduct(ConnStrEmo, uProdukty, pm.Symbol);
                        if (op == null)
                        {
                            xProdukty.Add(pm);
                            
                        }
                    }
                    else
                        xProdukty.Add(pm);
                    
                } 
                bool withoutPrice = false;
                if (sklep_ustawienia.IsChoiceUpdated(uWebserwis.typWebserwisu))
                {
                    if(metodaAktualizacji == 2 && uProdukty.CzyCenaSzybka == false)
                        withoutPrice = true;
                    else if(metodaAktualizacji != 2 && uProdukty.CzyCena == false)
                        withoutPrice = true;
                }

                if(sklep_ustawienia.IsChoiceUpdated(uWebserwis.typWebserwisu) == false && (metodaAktualizacji == 2 && uProdukty.SklepTylkoStan == true))
                    withoutPrice = true;

                if(uProdukty.ZeroPrice)
                    withoutPrice = true;
         


                // Keeps top-level entries (empty ParentSymbol) and drops four cases. Non-U entries
                // are dropped when attributes are off and TylkoStanSprzedazy is set, or when their
                // quantity is zero or less under StanowiskoMin, or when they are deleted under
                // UsunOrazZero. V entries priced at 0 are dropped when CenaArtykulu is 1.
                var listaProdukow = xProdukty.Where(a => a.ParentSymbol == string.Empty && !(a.Operation != emoToolKit.Data.S2S.ProductModelView.OperationType.U && exportAtrybutu == false && uProdukty.TylkoStanSprzedazy == true) && !(a.Operation != emoToolKit.Data.S2S.ProductModelView.OperationType.U && exportAtrybutu == false && a.Quantity <= 0 && metodaAktualizacji == emoToolKit.ERP.web.clsAktualizujStanMin.SprawdzMetodeAktualizacji.StanowiskoMin) && !(a.Operation != emoToolKit.Data.S2S.ProductModelView.OperationType.U && exportAtrybutu == false && a.Deleted == true && metodaAktualizacji == emoToolKit.ERP.web.clsAktualizujStanMin.SprawdzMetodeAktualizacji.UsunOrazZero) && !(a.Operation == emoToolKit.Data.S2S.ProductModelView.OperationType.V && uProdukty.CenaArtykulu == 1 && a.ProductPrice == 0.0));
                listaProdukow = listaProdukow.OrderBy(a => a.Operation.ToString()).ToList();

				// updateWithOutAttribute is declared outside the loop, so once a product clears it
				// below, it stays false for all later products.
				bool updateWithOutAttribute = uProdukty.UpdateWithOutAttribute;
				// Variant handling runs when attributes are exported per the shop settings or when
				// isAttributeERP is set.
				bool isAttribute = uProdukty.ExpAtrybut || isAttributeERP;

				// One shared input bundle for every EksportProduktPrzetworz call. It holds the
				// sales, purchase and average price lists, availability settings, and image and
				// category options.
				inputRetrive listaElementow = new inputRetrive
				{
					imgZdjeciaAtrybutTylkoJednoZdjecie = uObrazki.OnePictureOnlyAttributes,
					wyborZnacznika = wyborZnacznika,
					czasDost = mTxtDostIle,
					czasNieDost = mTxtNieIle,
					exportAtrybutu = exportAtrybutu,
					lCenaZakupu = lCenaZakupu,
					lProdukty = lProdukty,
					lSprzedano = lSprzedano,
					lSprzedano60days = lSprzedano60Days,
					lSredniaCena = lSredniaCena,
					metodaAktualizacji = metodaAktualizacji,
					SendPurchasePrice = uProdukty.SendPurchasePrice,
					SendQuantitySold = uProdukty.SendQuantitySold,
					separatorAtrybutu = separatorAtrybutu,
					typDost = cbDostCzas,
					typNieDost = cbNieCzas,
					CzyDomyslnaWartoscWidocznosc = uProdukty.CzyDomyslnaWartoscWidocznosc,
					aktEksportBrutto = aktEksportBrutto,
					aktSymbolProduktu = aktSymbolProduktu,
					bezZdjec = bezZdjec,
					bezZdjecZOpisuProduktu = niePobierajZdjecZopisu,
					bezUsuwaniaZdjecZOpisuProduktu = nieUsuwajZdjecZopisu,
					DomyslnaWartoscWidocznosc = uProdukty.DomyslnaWartoscWidocznosc,
					grupyOff = grupyOff,
					IdProgramu = IdProgramu,
					IdUstawienia = IdUstawienia,
					imgImage = imgImage,
					imgRozmiarLoga = imgRozmiarLoga,
					imgWybraneZdjecia = imgWybraneZdjecia,
					imgZdjeciaAtrybut = imgZdjeciaAtrybut,
					jakieMagazyny = jakieMagazyny,
					KategoriaDomyslna = uProdukty.KategoriaDomyslna,
					kategoriaOff = kategoriaOff,
					NowaKategoria = uProdukty.NowaKategoria,
					przezroczystosc = przezroczystosc,
					przezroczystoscWartosc = przezroczystoscWartosc,
					SEOERP = uProdukty.SEOERP,
					Source = uWebserwis.Source,
					stanBezRezerwacji = stanBezRezerwacji,
					tekstImage = tekstImage,
					typWebserwisu = uWebserwis.typWebserwisu,
					ukryjNiedostepne = ukryjNiedostepne
				};

                // Pause in milliseconds after each batch send, passed to Thread.Sleep.
                int czasPostoju = uProdukty.CzasPostoju;
                bool changeProductTax = uProdukty.ChangeProductTax;
                // With AddOnlyNewProduct, features are loaded up front because newly added
                // products later get their feature values sent as parameters.
                if (uProdukty.AddOnlyNewProduct)
				{
					errMsg = string.Empty;

					var result = Subiekt.s_cechy.ZaladujCechy(new Subiekt.s_cechy.LoadInput { evLog = evLog, IdProgramu = IdProgramu, IdUstawienia = IdUstawienia, uProdukty = uProdukty });
					errMsg = result.errMsg;
					// Preloads, Products and Features are form fields filled from the loader
					// result.
					Preloads = result.Preloads;
					Products = result.Products;
					Features = result.Features;

					try
					{
						using (var db = new ralrotro(ConnStrEmo))
						{
							// When grouping rows exist, each feature whose Nazwa matches a
							// cg_NazwaCechy takes the first matching group name; features without
							// a match keep their name. For example, feature A with grouping row
							// A→G becomes G, and its value is unchanged.
							if(db.cechy_grupowanies.Where(a=>a.cg_IdUstawienia == IdUstawienia).Count() > 0)
                                Products = Products.GroupJoin(db.cechy_grupowanies.Where(a => a.cg_IdUstawienia == IdUstawienia), a => a.Nazwa, c => c.cg_NazwaCechy, (a, cg) => new { p = a, cg = cg }).Select(a => new Subiekt.s_cechy.Product { SourceId = a.p.SourceId, Nazwa = a.cg.Select(b => b.cg_NazwaGrupy).FirstOrDefault() ?? a.p.Nazwa, Wartosc = a.p.Wartosc }).ToList();
                        }
					}
					catch (Exception ex)
					{
						// A grouping failure is recorded in errMsg, replacing any message from
						// ZaladujCechy. The export then goes on with the ungrouped features.
						errMsg = "Nie udało się pogrupować cech" + ex.Message;

					}

				}
        
                // With FastWithOutVariants, variants lacking both attribute and value are not
                // rejected during a UstawStan update.
                bool fastWithOutVariants = uProdukty.FastWithOutVariants;
                foreach (var prod in listaProdukow)
                {
                    // Cancellation returns at once, so the final Aktualizacja, Ukrywanie, cache
                    // update and report after the loop do not run for this call.
                    if (worker.CancellationPending)
                        return;
                    try
                    {

						// With RemoveNotExistsProducts and update method 2, a product whose symbol
						// is in the ERP cache is logged as not modified and skipped. The continue
						// also skips the counter increment at the end of the loop.
						if (uProdukty.RemoveNotExistsProducts && metodaAktualizacji == 2 && outCache.Where(a => a.Symbol == prod.Symbol).FirstOrDefault() != null)
						{
							if (evLog != null)
								evLog.WriteEntry("Produkt " + prod.Symbol + " nie został zmodyfikowany", prod.Symbol, bralaVik.Helpers.New.EventType.Warning);
							continue;
						}

						

						if (isAttribute)
                        {
                            // For PrestaShop types the parent takes the availability id of the
                            // variant with the fewest hours. Example: the parent maps to 48 hours
                            // and its non-deleted variants to 24 and 72, so the parent gets the
                            // 24-hour variant's id; an id that fails to parse becomes 0.
                            if (uWebserwis.typWebserwisu == "PrestaShop 1.5+" || uWebserwis.typWebserwisu == "PrestaShop 1.5+ API")
                            {
                                int availId = 0;
                                int.TryParse(prod.IdCzasJest, out availId);
                                var availAtrt = lCzasRealizacji.Where(a => a.scr_SklepId == availId).FirstOrDefault();
                                if (availAtrt != null)
                                {
                                    int hour = availAtrt.scr_Hour;
                                    foreach(var atr in xProdukty.Where(a=>a.ParentSymbol == prod.Symbol && a.Deleted == false))
                                    {
                                        int availAttrId = 0;
                                        int.TryParse(atr.IdCzasJest, out availAttrId);
                                        var availAttrt = lCzasRealizacji.Where(a => a.scr_SklepId == availAttrId).FirstOrDefault();
                                        if(availAttrt != null && availAttrt.scr_Hour < hour)
                                        {
                                            prod.IdCzasJest = atr.IdCzasJest;
                                            hour = availAttrt.scr_Hour;
                                        }
                                        
                                    }
                                }
                            }
                            
                        }

                        // Converts the product into shop input, and output3 returns the kind of
                        // update chosen for it. Stock rows are filtered by symbol and unit options
                        // by product id.
                        var output = EksportProduktPrzetworz(prod, ConnStr, lKategoria, listaElementow, evLog, out emoToolKit.Eksport.produkt.TypAktualizacji output3, SendStanyProduktow, lProdukty, changeProductTax, nStany.Where(a => a.symbol == prod.Symbol).ToList(), uWebserwis.typWebserwisu, lMagazyny,
                            lUomOptions.Where(a=>a.ProductId == prod.Id).ToList(), lAdditionalProductFields);

                        if (isAttribute)
                        {
							// The flag turns true as soon as one variant is found, even if that
							// variant is later rejected.
							output.Wlasciwosci.czyProduktMaAtrybuty = false;
							BlockingCollection<ProduktInput> tmpListPi = new BlockingCollection<ProduktInput>();
							foreach (var atr in xProdukty.Where(a=>a.ParentSymbol == prod.Symbol))
							{
                                emoToolKit.Data.S2S.ProductModelView pAtrybut = atr;

								output.Wlasciwosci.czyProduktMaAtrybuty = true;
								// Any update type other than UstawStan clears
								// updateWithOutAttribute for the rest of the run.
								if(output3 != emoToolKit.Eksport.produkt.TypAktualizacji.UstawStan)
									updateWithOutAttribute = false;
								// A variant with neither attribute nor value is logged as an error
								// and left out. In a UstawStan update it still passes when
								// updateWithOutAttribute is true or fastWithOutVariants is set.
								if (output3 != emoToolKit.Eksport.produkt.TypAktualizacji.UstawStan && updateWithOutAttribute == false && pAtrybut.Atrybut == string.Empty && pAtrybut.Wartosc == string.Empty)
								{
									if (evLog != null)
										evLog.WriteEntry("Atrybut z symbolem " + pAtrybut.Symbol + " nie otrzymał wartości atrybutu", System.Diagnostics.EventLogEntryType.Error);
								}
								else if (output3 == emoToolKit.Eksport.produkt.TypAktualizacji.UstawStan && updateWithOutAttribute == false && pAtrybut.Atrybut == string.Empty && pAtrybut.Wartosc == string.Empty && (!fastWithOutVariants))
								{
									if (evLog != null)
										evLog.WriteEntry("Atrybut z symbolem " + pAtrybut.Symbol + " nie otrzymał wartości atrybutu", System.Diagnostics.EventLogEntryType.Error);
								}
								else
								{
									// A variant with no shop id inherits the parent's shop id.
									if(pAtrybut.SklepId == 0 && prod.SklepId > 0)
										pAtrybut.SklepId = prod.SklepId;
									// Because output3 is passed again, the type returned for the
									// last variant is the one used for Dodaj and for the batch
									// check below. Unit options are taken by the parent's id.
									ProduktInput atrybutInput = EksportProduktPrzetworz(pAtrybut, ConnStr, lKategoria, listaElementow, evLog, out output3, SendStanyProduktow, lProdukty, changeProductTax, nStany.Where(a => a.symbol == pAtrybut.Symbol).ToList(), uWebserwis.typWebserwisu, lMagazyny,
                                        lUomOptions.Where(a=>a.ProductId == prod.Id).ToList(), lAdditionalProductFields);
									// Each variant keeps a reference to its parent input.
									atrybutInput.RodzicAtrybutu = output;
									tmpListPi.Add(atrybutInput);
								}
							}
							// The parent gets its variants sorted by SklepSymbol, while below they
							// are queued in the order they were collected.
							output.PowiazaneAtrybutyProduktowe = tmpListPi.OrderBy(a=>a.SklepSymbol).ToList();

							// The parent is queued first, then each variant, and every queued
							// variant raises the count toward the next send.
							eksportProduktu.Dodaj(output, output3);
							foreach (var item in tmpListPi)
							{
								eksportProduktu.Dodaj(item, output3);
								iloscDoNastepnejPaczki = iloscDoNastepnejPaczki + 1;
							}
						}
						else
						{
							output.Wlasciwosci.czyProduktMaAtrybuty = false;
							eksportProduktu.Dodaj(output, output3);
						}

                        // A batch is sent when the product was added (Dodaj), when the product
                        // counter is a multiple of rozmiarPaczki, or when more than rozmiarPaczki
                        // variants were queued since the last send. With a size of 200, the 200th,
                        // 400th and later counted products trigger a send.
                        if (output3 == emoToolKit.Eksport.produkt.TypAktualizacji.Dodaj || iloscWyslanychPackage % rozmiarPaczki == 0 || iloscDoNastepnejPaczki > rozmiarPaczki)
                        {
							iloscDoNastepnejPaczki = 0;
							emoToolKit.Eksport.produkt.DoneResult output2 = eksportProduktu.Aktualizacja();
                            // Waits czasPostoju milliseconds after each send before continuing.
                            System.Threading.Thread.Sleep(czasPostoju);
                            // With tylkoZaktualizowane, the result of each send is passed to
                            // UsunDoAktualizacji.
                            if (tylkoZaktualizowane)
                                UsunDoAktualizacji(output2);
                            if (uProdukty.AddOnlyNewProduct)
                            {
                                // Runs only for a newly added product that is not a parent. Its
                                // loaded features with a non-blank name are sent as parameters,
                                // with the group name as group symbol and the value in both value
                                // fields.
                                if (output.Typ != ProduktInput.TypProduktu.Parent && output3 == emoToolKit.Eksport.produkt.TypAktualizacji.Dodaj)
                                {
                                    emoToolKit.Eksport.parametry parametry = new emoToolKit.Eksport.parametry("dodatkowe_opcji_produktu", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
                                    bool NowaMetodaEksportu = uProdukty.NowaMetodaEksportuParametrow ? true : false;
                                    var lOpcjeProduktowDodatkowe2 = Products.Where(a => a.SourceId == prod.Symbol && !string.IsNullOrWhiteSpace(a.Nazwa)).Select(a => new emoToolKit.ERP.web.ParametrHelper { group_symbol = a.Nazwa, param_value_symbol = a.Wartosc, param_value = a.Wartosc }).ToList();
                                    parametry.Wyslij(lOpcjeProduktowDodatkowe2, NowaMetodaEksportu);
                                }
                            }

						}
                    }
                    catch (Exception ex)
                    {
                        // A failing product is logged and the loop continues; the counter below
                        // still increases.
                        if (evLog != null)
                            evLog.WriteEntry("Eksport produktu " + prod.Symbol + " nie udany: " + ex.Message, prod.Symbol, bralaVik.Helpers.New.EventType.Error);
                    }

					iloscWyslanychPackage++;
				}

                // Products without a VAT class are only reported here, after the loop.
                foreach (emoToolKit.Data.S2S.ProductModelView p in xProdukty.Where(a=>a.VatClass == null))
                {
                    evLog.WriteEntry(String.Format("Produkt symbol: {0} nie posiada przypisanej stawki VAT i nie zostanie zaktualizowany.",p.Symbol), p.Symbol, bralaVik.Helpers.New.EventType.Error);
                }

                            

                // Final send for everything queued since the last batch.
                emoToolKit.Eksport.produkt.DoneResult output4 = eksportProduktu.Aktualizacja();
                if (tylkoZaktualizowane)
					UsunDoAktualizacji(output4);
				// Ukrywanie receives the time from one minute before the run started.
				if (ukryjNiezaktualizowane)
				{
					eksportProduktu.Ukrywanie(dataPrzed);
				}
                var lDictionaryShop = eksportProduktu.UpdatenCache();
                if (lDictionaryShop.Count > 0)
                {
                    var lDictionaryShopTmp = lDictionaryShop.Where(a => !(a.IdSklep == null || a.IdSklep == "" || a.IdSklep == "0" || a.Operation == DictionaryShop.OperationType.I)).ToList();
                    if(lDictionaryShopTmp.Count > 0)
                    {
                        UpdateCache(lDictionaryShopTmp, IdUstawienia, evLog);
                    }
                }

				// The report needs both the setting and a recipient address. It carries the batch
				// identifier and the products selected for this run.
				if (uProdukty.SendMailRaport && !string.IsNullOrWhiteSpace(uSMTP.To))
					WyslijRaport(PaczkaAktualizowanych, true, xProdukty);
			}
			catch (Exception ex2)
			{
				// Any failure outside the per-product handler ends the run and is logged as
				// critical with its message.
				evLog.WriteEntry("Eksport nie udany:" + ex2.Message, bralaVik.Helpers.New.EventType.Critical);
			}
		}
	}
}
