/*
 * Helper types for the product form: one converts shop dictionary entries into cache rows, and one
 * turns each raw product row into an export view model that it appends to a shared list. The rest
 * are small holder classes; most keep one captured value and expose a one-argument bool method, so
 * an instance method can be passed to LINQ as a predicate, as Convert does with ProductGroupMatch
 * when looking up an attribute set map. The matchers read their fields at each call, so those
 * fields must be set before the predicate runs. The conversion and cache methods also draw on
 * members of the enclosing form and of this mapper that live elsewhere, such as idUstawienia,
 * MarketPlaceId, uProdukty, lMapsSet and evLog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using lormeVan.Get.Produkty;
using emoToolKit.Data.S2S;
using emoToolKit.Eksport.Interface.Produkt;
using subiekt2sklep.model;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        private sealed partial class CacheShopMapper
        {
            /// <summary>
            /// Copies a dictionary entry field by field, except that Settings is always taken from
            /// idUstawienia and not from the entry, the Typ enum is stored as its int value, and
            /// Updated keeps the entry's timestamp only when IsUpdated is true; otherwise the cache
            /// row gets null.
            /// </summary>
            internal CacheShop ToCache(DictionaryShop shop) => new CacheShop() {
				Name = shop.Name,
				AdditionalInformation = shop.AdditionalInformation,
				ParentId = shop.ParentId,
				SKU = shop.SKU,
				ParentSKU = shop.ParentSKU,
				Settings = idUstawienia,
				ShopId = shop.Id,
				Typ = (int)shop.Typ,
				Updated = (shop.IsUpdated ? shop.Updated : null),
				Json = shop.Json
			};

            /// <summary>
            /// Builds a row ready for storage from the shop half of the tuple; the db half is not
            /// read. Each text field longer than 255 characters is cut to its first 254, so a
            /// 300-character Name becomes 254 characters while a 255-character one is kept whole;
            /// null and empty values pass through unchanged. A null Settings falls back to
            /// idUstawienia, and Updated is stamped with the local current time.
            /// </summary>
            internal CacheShop TrimmedCopy((CacheShop shop, CacheShop db) entry) => new CacheShop() {
				ParentId = entry.shop.ParentId,
				AdditionalInformation = (string.IsNullOrEmpty(entry.shop.AdditionalInformation) || entry.shop.AdditionalInformation.Length <= 255) ? entry.shop.AdditionalInformation : entry.shop.AdditionalInformation.Substring(0, 254),
				Name = (string.IsNullOrEmpty(entry.shop.Name) || entry.shop.Name.Length <= 255) ? entry.shop.Name : entry.shop.Name.Substring(0, 254),
				ParentSKU = (string.IsNullOrEmpty(entry.shop.ParentSKU) || entry.shop.ParentSKU.Length <= 255) ? entry.shop.ParentSKU : entry.shop.ParentSKU.Substring(0, 254),
				Settings = entry.shop.Settings ?? idUstawienia,
				ShopId = entry.shop.ShopId,
				SKU = (string.IsNullOrEmpty(entry.shop.SKU) || entry.shop.SKU.Length <= 255) ? entry.shop.SKU : entry.shop.SKU.Substring(0, 254),
				Typ = entry.shop.Typ,
				Updated = DateTime.Now,
				Json = entry.shop.Json
			};

            /// <summary>
            /// Yields the same values as TrimmedCopy for every input: the length checks treat null
            /// as an empty string, so a null field passes the 255 test and is copied as null. SKU
            /// uses the IsNullOrEmpty form, with the same result.
            /// </summary>
            internal CacheShop TrimmedCopyNullSafe((CacheShop shop, CacheShop db) entry) => new CacheShop() {
				ParentId = entry.shop.ParentId,
				AdditionalInformation = ((entry.shop.AdditionalInformation ?? string.Empty).Length <= 255) ? entry.shop.AdditionalInformation : entry.shop.AdditionalInformation.Substring(0, 254),
				Name = ((entry.shop.Name ?? string.Empty).Length <= 255) ? entry.shop.Name : entry.shop.Name.Substring(0, 254),
				ParentSKU = ((entry.shop.ParentSKU ?? string.Empty).Length <= 255) ? entry.shop.ParentSKU : entry.shop.ParentSKU.Substring(0, 254),
				Settings = entry.shop.Settings ?? idUstawienia,
				ShopId = entry.shop.ShopId,
				SKU = (string.IsNullOrEmpty(entry.shop.SKU) || entry.shop.SKU.Length <= 255) ? entry.shop.SKU : entry.shop.SKU.Substring(0, 254),
				Typ = entry.shop.Typ,
				Updated = DateTime.Now,
				Json = entry.shop.Json
			};
        }

        /// <summary>
        /// Matches cache rows against the key of a group built on type, shop id and settings.
        /// </summary>
        private sealed class ShopIdGroupMatch
        {
            public IGrouping<(int Typ, long? ShopId, int? Settings), CacheShop> group;

            /// <summary>
            /// The nullable key parts use lifted equality, so a row whose ShopId or Settings is
            /// null matches a key whose part is also null.
            /// </summary>
            internal bool Matches(CacheShop item) => item.Settings == group.Key.Settings && item.ShopId == group.Key.ShopId && item.Typ == group.Key.Typ;
        }

        /// <summary>
        /// Same as ShopIdGroupMatch, but the key uses the SKU string, compared with ordinal,
        /// case-sensitive string equality.
        /// </summary>
        private sealed class SkuGroupMatch
        {
            public IGrouping<(int Typ, string SKU, int? Settings), CacheShop> group;

            internal bool Matches(CacheShop item) => item.Settings == group.Key.Settings && item.SKU == group.Key.SKU && item.Typ == group.Key.Typ;
        }

        /// <summary>
        /// Only carries a settings id; it has no behaviour of its own.
        /// </summary>
        private sealed class SettingsScope
        {
            public int IdUstawienia;
        }

        /// <summary>
        /// Holds the options for converting product rows into export view models, plus two price
        /// predicates that use the same withoutPrice flag.
        /// </summary>
        private sealed class ProductConverter
        {
            /// <summary>
            /// When true, rows whose Typ is "-1" are emitted with Typ "-2".
            /// </summary>
            public bool alwaysItem;

            /// <summary>
            /// When true, barcodes are copied as they are; when false, any barcode that fails EAN
            /// validation is replaced with an empty string.
            /// </summary>
            public bool withoutVerificationEAN;

            public List<ProductModelView> xProdukty;

            /// <summary>
            /// Lets products without a gross price pass HasPriceOrAllowed and keeps them out of
            /// IsZeroPriceExport.
            /// </summary>
            public bool withoutPrice;

            /// <summary>
            /// Supplies the marketplace id, the uProdukty options, the attribute set maps and the
            /// event log used during conversion.
            /// </summary>
            public s_produkty owner;

            public Func<ProductModelView, bool> exportFilter;

            /// <summary>
            /// Converts one row and appends the result to xProdukty. Add is the last step inside
            /// the try, so a row that throws anywhere is never half-added; it is only logged with
            /// its symbol and skipped.
            /// </summary>
            internal void Convert(ProductViewModel dr)
            {
				// Wraps the row so that MatchesGroup can be passed to Where when the attribute set
				// map is looked up.
				ProductGroupMatch current = new ProductGroupMatch();
				current.dr = dr;
				try
				{
					ProductModelView productModelView = new ProductModelView();
					bool eksport = current.dr.Eksport;
					// Missing numeric values become 0 here, so a null weight, dimension, stock or
					// reservation is exported as zero.
					long atrybutId = current.dr.AtrybutId.GetValueOrDefault();
					long sklepId = current.dr.SklepId.GetValueOrDefault();
					int idP = current.dr.IdP;
					int wirtualny = current.dr.Wirtualny;
					decimal waga = current.dr.Waga.GetValueOrDefault();
					decimal wysokosc = current.dr.Wysokosc.GetValueOrDefault();
					decimal szerokosc = current.dr.Szerokosc.GetValueOrDefault();
					decimal glebokosc = current.dr.Glebokosc.GetValueOrDefault();
					decimal stan = current.dr.Stan.GetValueOrDefault();
					decimal rezerwacja = current.dr.Rezerwacja.GetValueOrDefault();
					bool ukryty = current.dr.Ukryty;
					long id = current.dr.Id;
					productModelView.Eksport = eksport;
					productModelView.Typ = current.dr.Typ;
					// Example: with alwaysItem set, a row of Typ "-1" is exported as "-2"; other
					// types are left as they are.
					if (productModelView.Typ == "-1" && alwaysItem)
					{
						productModelView.Typ = "-2";
					}
					// Null attribute names and values are turned into empty strings, so the view
					// model never holds null for them.
					productModelView.Atrybut = ((!string.IsNullOrEmpty(current.dr.Atrybut)) ? current.dr.Atrybut : string.Empty);
					productModelView.Atrybut2 = ((!string.IsNullOrEmpty(current.dr.Atrybut2)) ? current.dr.Atrybut2 : string.Empty);
					productModelView.Atrybut3 = ((!string.IsNullOrEmpty(current.dr.Atrybut3)) ? current.dr.Atrybut3 : string.Empty);
					productModelView.Atrybut4 = ((!string.IsNullOrEmpty(current.dr.Atrybut4)) ? current.dr.Atrybut4 : string.Empty);
					productModelView.Atrybut5 = ((!string.IsNullOrEmpty(current.dr.Atrybut5)) ? current.dr.Atrybut5 : string.Empty);
					productModelView.Atrybut6 = ((!string.IsNullOrEmpty(current.dr.Atrybut6)) ? current.dr.Atrybut6 : string.Empty);
					productModelView.Atrybut7 = ((!string.IsNullOrEmpty(current.dr.Atrybut7)) ? current.dr.Atrybut7 : string.Empty);
					productModelView.Atrybut8 = ((!string.IsNullOrEmpty(current.dr.Atrybut8)) ? current.dr.Atrybut8 : string.Empty);
					productModelView.Atrybut9 = ((!string.IsNullOrEmpty(current.dr.Atrybut9)) ? current.dr.Atrybut9 : string.Empty);
					productModelView.Atrybut10 = ((!string.IsNullOrEmpty(current.dr.Atrybut10)) ? current.dr.Atrybut10 : string.Empty);
					productModelView.Atrybut11 = ((!string.IsNullOrEmpty(current.dr.Atrybut11)) ? current.dr.Atrybut11 : string.Empty);
					productModelView.Atrybut12 = ((!string.IsNullOrEmpty(current.dr.Atrybut12)) ? current.dr.Atrybut12 : string.Empty);
					productModelView.Wartosc = ((!string.IsNullOrEmpty(current.dr.Wartosc)) ? current.dr.Wartosc : string.Empty);
					productModelView.Wartosc2 = ((!string.IsNullOrEmpty(current.dr.Wartosc2)) ? current.dr.Wartosc2 : string.Empty);
					productModelView.Wartosc3 = ((!string.IsNullOrEmpty(current.dr.Wartosc3)) ? current.dr.Wartosc3 : string.Empty);
					productModelView.Wartosc4 = ((!string.IsNullOrEmpty(current.dr.Wartosc4)) ? current.dr.Wartosc4 : string.Empty);
					productModelView.Wartosc5 = ((!string.IsNullOrEmpty(current.dr.Wartosc5)) ? current.dr.Wartosc5 : string.Empty);
					productModelView.Wartosc6 = ((!string.IsNullOrEmpty(current.dr.Wartosc6)) ? current.dr.Wartosc6 : string.Empty);
					productModelView.Wartosc7 = ((!string.IsNullOrEmpty(current.dr.Wartosc7)) ? current.dr.Wartosc7 : string.Empty);
					productModelView.Wartosc8 = ((!string.IsNullOrEmpty(current.dr.Wartosc8)) ? current.dr.Wartosc8 : string.Empty);
					productModelView.Wartosc9 = ((!string.IsNullOrEmpty(current.dr.Wartosc9)) ? current.dr.Wartosc9 : string.Empty);
					productModelView.Wartosc10 = ((!string.IsNullOrEmpty(current.dr.Wartosc10)) ? current.dr.Wartosc10 : string.Empty);
					productModelView.Wartosc11 = ((!string.IsNullOrEmpty(current.dr.Wartosc11)) ? current.dr.Wartosc11 : string.Empty);
					productModelView.Wartosc12 = ((!string.IsNullOrEmpty(current.dr.Wartosc12)) ? current.dr.Wartosc12 : string.Empty);
					productModelView.Stan = stan;
					productModelView.StanPole = current.dr.StanPole;
					productModelView.Rezerwacja = rezerwacja;
					productModelView.Wsklepie = current.dr.WSklepie;
					productModelView.MarketPlaceId = owner.MarketPlaceId;
					productModelView.Id = id;
					productModelView.Waga = waga;
					productModelView.AtrybutId = atrybutId;
					productModelView.IdP = idP;
					productModelView.SklepId = sklepId;
					productModelView.Wirtualny = wirtualny;
					productModelView.Wysokosc = wysokosc;
					productModelView.Szerokosc = szerokosc;
					productModelView.Glebokosc = glebokosc;
					productModelView.Flaga = ((!string.IsNullOrEmpty(current.dr.Flaga)) ? current.dr.Flaga : string.Empty);
					productModelView.FlagaWartosc = ((!string.IsNullOrEmpty(current.dr.FlagaWartosc)) ? current.dr.FlagaWartosc : string.Empty);
					productModelView.Gabaryt = ((!string.IsNullOrEmpty(current.dr.Gabaryt)) ? current.dr.Gabaryt : string.Empty);
					// A missing promotion date is written as the literal "0"; a set one is written
					// as year-month-day, for example 2020-03-15.
					productModelView.DataPromocji = ((!current.dr.DataPromocji.HasValue) ? "0" : current.dr.DataPromocji.Value.ToString("yyyy-MM-dd"));
					productModelView.DataPromocjiHurt = ((!current.dr.DataPromocjiHurt.HasValue) ? "0" : current.dr.DataPromocjiHurt.Value.ToString("yyyy-MM-dd"));
					if (withoutVerificationEAN)
					{
						productModelView.KodKreskowy = (string.IsNullOrEmpty(current.dr.KodKreskowy) ? string.Empty : current.dr.KodKreskowy);
					}
					else
					{
						// Validity is decided by the toolkit's EAN check; an invalid or missing
						// code leaves the field empty.
						productModelView.KodKreskowy = (emoToolKit.objekty.ean.IsValidEan(current.dr.KodKreskowy) ? current.dr.KodKreskowy : string.Empty);
					}
					productModelView.NumerDostawcy = current.dr.NumerDostawcy;
					productModelView.ProducentCode = current.dr.ProducentCode;
					productModelView.ProducerName = current.dr.ProducerName;
					productModelView.PKWIU = ((!string.IsNullOrEmpty(current.dr.PKWIU)) ? current.dr.PKWIU : string.Empty);
					productModelView.SymbolRodzica = current.dr.Parent;
					productModelView.Symbol = current.dr.Symbol;
					productModelView.CodeCN = current.dr.CodeCN;
					productModelView.CountryOfOrigin = current.dr.CountryOfOrigin;
					// A null producer id becomes the text "0".
					productModelView.ProducentId = current.dr.ProducentId.GetValueOrDefault().ToString();
					productModelView.Url = (string.IsNullOrEmpty(current.dr.Url) ? string.Empty : current.dr.Url);
					productModelView.BestSeller = current.dr.BestSeller;
					productModelView.DostawaGratis = current.dr.DostawaGratis;
					productModelView.Negocjacja = current.dr.Negocjacja;
					productModelView.Nowosc = current.dr.Nowosc;
					productModelView.Promocja = current.dr.Promocja;
					productModelView.PromocjaHurt = current.dr.PromocjaHurt;
					productModelView.Start = current.dr.Start;
					productModelView.WyborSpedytora = ((!string.IsNullOrEmpty(current.dr.WyborSpedytora)) ? current.dr.WyborSpedytora : string.Empty);
					productModelView.Wyprzedaz = current.dr.Wyprzedaz;
					productModelView.Zapowiedz = current.dr.Zapowiedz;
					productModelView.Lokalizacja = current.dr.Lokalizacja;
					productModelView.HourQty = current.dr.HourQty;
					productModelView.HourNoQty = current.dr.HourNoQty;
					productModelView.UseDefaultNotifyQty = current.dr.UseDefaultNotifyQty;
					// VirtualHit is assigned only when the option is on; otherwise it keeps the
					// view model's default. Example: Stan 0 with StanWirtualny 5 gives true, while
					// Stan 2 gives false.
					if (owner.uProdukty.VirtualHit)
					{
						productModelView.VirtualHit = current.dr.Stan == 0m && current.dr.StanWirtualny > 0m;
					}
					// Empty descriptions skip RemoveBadChar; the RemoveJS option is passed on to
					// decide how the text is cleaned.
					productModelView.Opis = (string.IsNullOrEmpty(current.dr.Opis) ? "" : RemoveBadChar(current.dr.Opis, owner.uProdukty.RemoveJS));
					productModelView.Grupa = current.dr.Grupa.GetValueOrDefault().ToString();
					// Takes the first map whose group id equals the row's group. If no map
					// matches, MapSetId is left unassigned.
					attribute_set_map attribute_set_map2 = owner.lMapsSet.Where(current.MatchesGroup).FirstOrDefault();
					if (attribute_set_map2 != null)
					{
						productModelView.MapSetId = attribute_set_map2.asm_SetId;
					}
					productModelView.Skrot = (string.IsNullOrEmpty(current.dr.Skrot) ? "" : current.dr.Skrot);
					productModelView.Nazwa = (string.IsNullOrEmpty(current.dr.Nazwa) ? "" : current.dr.Nazwa);
					productModelView.Producent = ((!string.IsNullOrEmpty(current.dr.Producent)) ? current.dr.Producent : string.Empty);
					productModelView.Dostawca = ((!string.IsNullOrEmpty(current.dr.Dostawca)) ? current.dr.Dostawca : string.Empty);
					productModelView.NazwaGrupy = ((!string.IsNullOrEmpty(current.dr.NazwaGrupy)) ? current.dr.NazwaGrupy : string.Empty);
					productModelView.JM = ((!string.IsNullOrEmpty(current.dr.JM)) ? current.dr.JM : string.Empty);
					productModelView.CenaJednostkowa = current.dr.CenaJednostkowa.GetValueOrDefault();
					// Falls back to the raw JM value, not the normalized one set above, so a null
					// JM can still make this field null.
					productModelView.MiaraCenyJednostkowej = ((!string.IsNullOrEmpty(current.dr.MiaraCenyJednostkowej)) ? current.dr.MiaraCenyJednostkowej : current.dr.JM);
					// A missing unit-price multiplier defaults to 1, so the unit price is taken
					// without scaling.
					productModelView.PrzelicznikCenyJednostkowej = current.dr.PrzelicznikCenyJednostkowej.GetValueOrDefault(1m);
					productModelView.Uwagi = (string.IsNullOrEmpty(current.dr.Uwagi) ? string.Empty : current.dr.Uwagi);
					productModelView.Brutto = current.dr.Brutto.GetValueOrDefault();
					productModelView.Brutto2 = current.dr.Brutto2.GetValueOrDefault();
					productModelView.CenaPromoHurtB = current.dr.CenaPromoHurtB.GetValueOrDefault();
					productModelView.CenaPromoB = current.dr.CenaPromoB.GetValueOrDefault();
					productModelView.CenaSRPB = current.dr.CenaSRPB.GetValueOrDefault();
					productModelView.Brutto3 = current.dr.Brutto3.GetValueOrDefault();
					productModelView.Brutto4 = current.dr.Brutto4.GetValueOrDefault();
					productModelView.Brutto5 = current.dr.Brutto5.GetValueOrDefault();
					productModelView.Brutto6 = current.dr.Brutto6.GetValueOrDefault();
					productModelView.Brutto7 = current.dr.Brutto7.GetValueOrDefault();
					productModelView.Brutto8 = current.dr.Brutto8.GetValueOrDefault();
					productModelView.Brutto9 = current.dr.Brutto9.GetValueOrDefault();
					productModelView.CenaZakupu = current.dr.CenaZakupu.GetValueOrDefault();
					productModelView.Netto = current.dr.Netto.GetValueOrDefault();
					productModelView.Netto2 = current.dr.Netto2.GetValueOrDefault();
					productModelView.CenaPromoHurt = current.dr.CenaPromoHurt.GetValueOrDefault();
					productModelView.CenaPromo = current.dr.CenaPromo.GetValueOrDefault();
					productModelView.CenaSRP = current.dr.CenaSRP.GetValueOrDefault();
					productModelView.Netto3 = current.dr.Netto3.GetValueOrDefault();
					productModelView.Netto4 = current.dr.Netto4.GetValueOrDefault();
					productModelView.Netto5 = current.dr.Netto5.GetValueOrDefault();
					productModelView.Netto6 = current.dr.Netto6.GetValueOrDefault();
					productModelView.Netto7 = current.dr.Netto7.GetValueOrDefault();
					productModelView.Netto8 = current.dr.Netto8.GetValueOrDefault();
					productModelView.Netto9 = current.dr.Netto9.GetValueOrDefault();
					// Both VAT rates default to 23 when the row has none.
					productModelView.StawkaVAT = current.dr.StawkaVAT.GetValueOrDefault(23m);
					productModelView.StawkaVATZakupu = current.dr.StawkaVATZakupu.GetValueOrDefault(23m);
					productModelView.SymbolVAT = current.dr.SymbolVAT;
					productModelView.SymbolVATZakupu = current.dr.SymbolVATZakupu;
					// Each currency defaults to "PLN" when it is null or empty.
					productModelView.Waluta = (string.IsNullOrEmpty(current.dr.Waluta) ? "PLN" : current.dr.Waluta);
					productModelView.Waluta2 = (string.IsNullOrEmpty(current.dr.Waluta2) ? "PLN" : current.dr.Waluta2);
					productModelView.Waluta3 = (string.IsNullOrEmpty(current.dr.Waluta3) ? "PLN" : current.dr.Waluta3);
					productModelView.Waluta4 = (string.IsNullOrEmpty(current.dr.Waluta4) ? "PLN" : current.dr.Waluta4);
					productModelView.Waluta5 = (string.IsNullOrEmpty(current.dr.Waluta5) ? "PLN" : current.dr.Waluta5);
					productModelView.Waluta6 = (string.IsNullOrEmpty(current.dr.Waluta6) ? "PLN" : current.dr.Waluta6);
					productModelView.Waluta7 = (string.IsNullOrEmpty(current.dr.Waluta7) ? "PLN" : current.dr.Waluta7);
					productModelView.Waluta8 = (string.IsNullOrEmpty(current.dr.Waluta8) ? "PLN" : current.dr.Waluta8);
					productModelView.Waluta9 = (string.IsNullOrEmpty(current.dr.Waluta9) ? "PLN" : current.dr.Waluta9);
					productModelView.Ukryty = ukryty;
					productModelView.CzasRealizacjiWartoscDostepny = (string.IsNullOrEmpty(current.dr.CzasWartoscDostepny) ? "" : current.dr.CzasWartoscDostepny);
					productModelView.CzasRealizacjiWartoscNiedostepny = (string.IsNullOrEmpty(current.dr.CzasWartoscNiedostepny) ? "" : current.dr.CzasWartoscNiedostepny);
					// Absent availability ids become empty strings, not "0" as with the producer
					// id.
					productModelView.IdCzasNiema = (current.dr.IdCzasNieMa.HasValue ? current.dr.IdCzasNieMa.ToString() : string.Empty);
					productModelView.IdCzasJest = (current.dr.IdCzasJest.HasValue ? current.dr.IdCzasJest.ToString() : string.Empty);
					// Dostawa is not nullable here, so it is always formatted as a date.
					productModelView.Dostawa = current.dr.Dostawa.ToString("yyyy-MM-dd");
					productModelView.OpisDostepnosci = ((!string.IsNullOrEmpty(current.dr.OpisDostepnosci)) ? current.dr.OpisDostepnosci : string.Empty);
					// Tag and the meta fields are always exported empty by this conversion.
					productModelView.Tag = string.Empty;
					productModelView.MetaDescription = string.Empty;
					productModelView.MetaKeywords = string.Empty;
					productModelView.MetaTitle = string.Empty;
					// Unlike the other text fields, the extra fields use IsNullOrWhiteSpace, so
					// whitespace-only values become empty as well.
					productModelView.PoleDodatkowe1 = (string.IsNullOrWhiteSpace(current.dr.PoleDodatkowe1) ? string.Empty : current.dr.PoleDodatkowe1);
					productModelView.PoleDodatkowe2 = (string.IsNullOrWhiteSpace(current.dr.PoleDodatkowe2) ? string.Empty : current.dr.PoleDodatkowe2);
					productModelView.PoleDodatkowe3 = (string.IsNullOrWhiteSpace(current.dr.PoleDodatkowe3) ? string.Empty : current.dr.PoleDodatkowe3);
					productModelView.PoleDodatkowe4 = (string.IsNullOrWhiteSpace(current.dr.PoleDodatkowe4) ? string.Empty : current.dr.PoleDodatkowe4);
					xProdukty.Add(productModelView);
				}
				catch (Exception)
				{
					owner.evLog.WriteEntry("item skipped: " + current.dr.Symbol, EventLogEntryType.Error);
				}
			}

            /// <summary>
            /// &amp;&amp; binds tighter than |, so this is (Eksport &amp;&amp; Brutto &gt; 0) |
            /// withoutPrice. With withoutPrice set, it returns true even when Eksport is false.
            /// </summary>
            internal bool HasPriceOrAllowed(ProductModelView item) => item.Eksport && item.Brutto > 0m | withoutPrice;

            /// <summary>
            /// True for exported rows with zero gross price, unless the row's Typ is "-3" or
            /// withoutPrice is set. Example: Eksport true, Brutto 0, Typ "-1" gives true.
            /// </summary>
            internal bool IsZeroPriceExport(ProductModelView item) => item.Eksport && (item.Brutto == 0m && item.Typ != "-3" && !withoutPrice);
        }

        private sealed class ProductGroupMatch
        {
            public ProductViewModel dr;

            /// <summary>
            /// Uses lifted equality, so a row with no group matches only a map whose group id is
            /// also null, if that id is nullable.
            /// </summary>
            internal bool MatchesGroup(attribute_set_map map) => map.asm_GrupaId == dr.Grupa;
        }

        /// <summary>
        /// Gathers predicates that relate other records to the single product held in dr, matching
        /// by its Symbol or Id.
        /// </summary>
        private sealed class ProductRelations
        {
            public ProductModelView dr;

            public Func<ProductModelView, bool> itemFilter;

            public Func<ProductModelView, bool> variantFilter;

            public Func<emoToolKit.Eksport.Interface.Produkt.UomOption, bool> uomFilter;

            /// <summary>
            /// Selects weight-type dictionary entries whose SKU equals the product symbol.
            /// </summary>
            internal bool IsWeightEntry(emoToolKit.Eksport.Interface.Produkt.DictionaryShop entry) => entry.SKU == dr.Symbol && entry.Typ == emoToolKit.Eksport.Interface.Produkt.TypDictionary.Weight;

            /// <summary>
            /// Exported children of this product with Typ "-1"; IsExportedVariant below selects the
            /// "-2" children the same way.
            /// </summary>
            internal bool IsExportedItem(ProductModelView item) => item.Eksport && item.SymbolRodzica == dr.Symbol && item.Typ == "-1";

            internal bool MatchesStock(StanyN item) => item.Symbol == dr.Symbol;

            /// <summary>
            /// MatchesVariantUom applies the same test, comparing the option's ProductId with the
            /// product Id.
            /// </summary>
            internal bool MatchesUom(emoToolKit.Eksport.Interface.Produkt.UomOption option) => option.ProductId == dr.Id;

            internal bool IsExportedVariant(ProductModelView item) => item.Eksport && item.SymbolRodzica == dr.Symbol && item.Typ == "-2";

            internal bool MatchesVariantUom(emoToolKit.Eksport.Interface.Produkt.UomOption option) => option.ProductId == dr.Id;

            internal bool MatchesFeatureProduct(Subiekt.s_cechy.Product item) => item.Symbol == dr.Symbol;
        }

        /// <summary>
        /// AvailabilityMatch and AttributeAvailabilityMatch below both compare scr_SklepId with the
        /// id they hold.
        /// </summary>
        private sealed class AvailabilityMatch
        {
            public int availId;

            internal bool Matches(sl_czas_realizacji item) => item.scr_SklepId == availId;
        }

        private sealed class AttributeAvailabilityMatch
        {
            public int availAttrId;

            internal bool Matches(sl_czas_realizacji item) => item.scr_SklepId == availAttrId;
        }

        /// <summary>
        /// Finds stock entries by the attribute product's symbol.
        /// </summary>
        private sealed class AttributeStockMatch
        {
            public ProductModelView pAtrybut;

            internal bool Matches(StanyN item) => item.Symbol == pAtrybut.Symbol;
        }

        /// <summary>
        /// Holds the form and a text value together; it has no methods.
        /// </summary>
        private sealed class PackageScope
        {
            public s_produkty owner;

            public string paczkaSK;
        }

        /// <summary>
        /// Predicates tied to one exported product: sales, purchase and average price rows are
        /// matched by Id, child rows by parent symbol, and categories by the ERP product id.
        /// </summary>
        private sealed class ProductExportRelations
        {
            public ProductModelView dr;

            public emoToolKit.Eksport.Interface.Produkt.ProduktInput produkt;

            public Func<ProductViewModel, bool> childFilter;

            public Func<KategorieERP, bool> categoryFilter;

            /// <summary>
            /// MatchesSold2 applies the same Id test.
            /// </summary>
            internal bool MatchesSold(Sprzedano item) => item.Id == dr.Id;

            internal bool MatchesSold2(Sprzedano item) => item.Id == dr.Id;

            internal bool MatchesPurchasePrice(CenaZakupu item) => item.Id == dr.Id;

            internal bool MatchesAveragePrice(SredniaCena item) => item.Id == dr.Id;

            internal bool IsChild(ProductViewModel item) => item.Parent == dr.Symbol;

            /// <summary>
            /// Reads produkt.Wlasciwosci, so produkt and its Wlasciwosci must be set before this
            /// runs.
            /// </summary>
            internal bool MatchesCategory(KategorieERP item) => item.cht_IdTowar == produkt.Wlasciwosci.Produkt;
        }

        private sealed class FirstSymbolMatch
        {
            public string[] _tmpJest;

            public Func<ProductViewModel, bool> symbolFilter;

            /// <summary>
            /// Compares only with the first element; an empty array throws
            /// IndexOutOfRangeException.
            /// </summary>
            internal bool Matches(ProductViewModel item) => item.Symbol == _tmpJest[0];
        }

        private sealed class SetRowMatch
        {
            public MakeSet row;

            /// <summary>
            /// Matches product rows whose symbol equals the set row's tw_Symbol.
            /// </summary>
            internal bool Matches(ProductViewModel item) => item.Symbol == row.tw_Symbol;
        }

        private sealed class WarehouseOrderMatch
        {
            public StanyN stan;

            /// <summary>
            /// Matches warehouse order entries to a stock entry by warehouse name, using exact
            /// string equality.
            /// </summary>
            internal bool Matches(magazyny_kolejnosc item) => item.mag_NazwaMagazynu == stan.NazwaMagazynu;
        }

        private sealed partial class CategoryScope
        {
            /// <summary>
            /// The category row held by this scope.
            /// </summary>
            public KategorieERP drk;
        }
    }
}
