/*
 * Turns one ERP product row into the shop export record ProduktInput and reports through the out
 * parameter whether the shop should get a Full or a Slim update. It first reads sold quantities
 * and purchase and average prices for the product from the preloaded input lists, and resolves
 * variant parent data from input.lProdukty. Then, inside one database context, it builds kit
 * components with redistributed prices, properties, attributes, the cleaned description,
 * per-warehouse stock and both price blocks, and on Full updates also categories and images. SQL
 * comes from configuration templates chosen by program id and filled with product or setting ids.
 * Failures in the kit, category and image stages are logged and leave those parts partial or
 * empty, but the record is still returned.
 */
namespace subiekt2sklep.Formatki
{
    #region Using Directives

    using System;
    using System.Linq;

    #endregion

    public partial class s_produkty
    {
        /// <summary>
        /// Builds one shop export record from the ERP row dr. The out typAktualizacji is always
        /// assigned before return. Categories and images are added only when it is Full; kit data,
        /// stock and prices are built in every case.
        /// </summary>
        private static emoToolKit.Eksport.Interface.Produkt.ProduktInput EksportProduktPrzetworz(emoToolKit.Data.S2S.ProductModelView dr,
            string ConnStr, System.Collections.Generic.List<subiekt2sklep.model.kategorie> lKatSklepowe, s_produkty.inputRetrive input, bralaVik.Helpers.EventLogHelper evLog, out emoToolKit.Eksport.produkt.TypAktualizacji typAktualizacji, bool sendStanyProduktow,
            System.Collections.Generic.List<lormeVan.Get.Produkty.ProductViewModel> lProdukty, bool changeProductTax, System.Collections.Generic.List<s_produkty.StanyN> stanyMagazynowe, string webserwis, System.Collections.Generic.List<subiekt2sklep.model.magazyny_kolejnosc> shopWarehouse, System.Collections.Generic.List<emoToolKit.Eksport.Interface.Produkt.UomOption> uomOptions,
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<lormeVan.Get.Produkty.CustomFieldValue>> productCustomFields = null)
        {
            // wSklepie is replaced by the row's own flag further down, and a variant can then
            // inherit it from its parent. bJestAtrybut becomes true only when a parent product
            // supplies attribute names and values.
            bool wSklepie = false;
            bool bJestAtrybut = false;
            // These hold the clamped stock and reservation. Stock drives availability, visibility
            // and the delivery-time choice for a product that is not hidden.
            decimal produktStan = default;
            decimal produktRezerwacja = default;
            // Negative stock and reservation are clamped to zero, so p_Dostepny and p_Rezerwacja
            // never see negatives.
            produktStan = dr.Stan < 0 ? 0 : dr.Stan;
            produktRezerwacja = dr.Rezerwacja < 0 ? 0 : dr.Rezerwacja;

            // Sold quantity sent in Stock.Sprzedano. It stays 0 unless SendQuantitySold is on and
            // the list holds a row for this product.
            decimal produktSprzedano = 0;

            // Only rows with AtrybutId 0 count, and the first match is used. If the option is off
            // or nothing matches, the value stays 0.
            if (input.SendQuantitySold && input.lSprzedano.Count > 0)
            {
                Formatki.s_produkty.Sprzedano produktySprzedano = input.lSprzedano.Where(x => x.AtrybutId == 0 && x.ProduktId == dr.IdP).FirstOrDefault();

                if (produktySprzedano != null)
                {
                    produktSprzedano = produktySprzedano.Ilosc;
                }
            }

            // The sixty-day sales figure follows the same rules as the sold quantity above: the
            // same flag, only rows with attribute id 0, and the first match wins.
            decimal produktSalesSixtyDays = 0;

            if (input.SendQuantitySold && input.lSprzedano60days.Count > 0)
            {
                Formatki.s_produkty.Sprzedano produktySprzedano = input.lSprzedano60days.Where(x => x.AtrybutId == 0 && x.ProduktId == dr.IdP).FirstOrDefault();

                if (produktySprzedano != null)
                {
                    produktSalesSixtyDays = produktySprzedano.Ilosc;
                }
            }

            // Net and gross purchase price taken from the preloaded list. Both stay 0 unless
            // SendPurchasePrice is on and a matching row exists. A positive value later overrides
            // the ERP purchase price in the price blocks.
            decimal produktCenaZakupu = 0;
            decimal produktCenaZakupuBrutto = 0;

            if (input.SendPurchasePrice && input.lCenaZakupu.Count > 0)
            {
                Formatki.s_produkty.CenaZakupu ProdCenaZakupu = input.lCenaZakupu.Where(x => x.AtrybutId == 0 && x.ProduktId == dr.IdP).FirstOrDefault();

                if (ProdCenaZakupu != null)
                {
                    produktCenaZakupu = ProdCenaZakupu.Cena;
                    produktCenaZakupuBrutto = ProdCenaZakupu.CenaBrutto;
                }
            }

            // The average price is gated by the same SendPurchasePrice flag as the purchase price,
            // not by a flag of its own. It feeds p_UsrednionaCenaZakupu unless a purchase price
            // replaces it.
            decimal produktSredniaCena = 0;
            decimal produktSredniaCenaBrutto = 0;

            if (input.SendPurchasePrice && input.lSredniaCena.Count > 0)
            {
                Formatki.s_produkty.SredniaCena ProdSredniaCena = input.lSredniaCena.Where(x => x.AtrybutId == 0 && x.ProduktId == dr.IdP).FirstOrDefault();

                if (ProdSredniaCena != null)
                {
                    produktSredniaCena = ProdSredniaCena.Cena;
                    produktSredniaCenaBrutto = ProdSredniaCena.CenaBrutto;
                }
            }

            // Sent as p_KluczObcyRodzic. It stays empty unless the variant branch below finds a
            // parent, and then it holds that parent's shop id as text.
            string produkt_xml = string.Empty;
            wSklepie = dr.Wsklepie;

            var atrybutNazwa = string.Empty;
            var atrybutNazwa2 = string.Empty;
            var atrybutWartosc = string.Empty;
            var atrybutWartosc2 = string.Empty;

            // A combination variant goes through this branch only when attribute export is on. An
            // attribute variant always does. Rows of any other type skip the parent lookup.
            if ((input.exportAtrybutu && dr.Typ == "WARIANT_KOMBINACJA") ||
                 (dr.Typ == "WARIANT_ATRYBUT"))
            {
                // A variant not yet flagged as in the shop takes its shop flag and parent shop id
                // from the parent product. The parent symbol is the part before the separator:
                // with "-", "ABC-RED" gives "ABC". Convert.ToChar requires the separator to be
                // exactly one character. If several parents match, the last one wins.
                if (!wSklepie && input.separatorAtrybutu != string.Empty)
                {
                    // With no separator in the symbol the parent lookup is skipped, and the
                    // variant keeps its own shop flag and an empty parent key.
                    if (dr.Symbol.Contains(input.separatorAtrybutu))
                    {
                        // Split always returns at least one element, so index 0 exists even when
                        // the symbol starts with the separator. In that case it is an empty string
                        // and matches only a parent with an empty symbol.
                        var czesciSymbolu = dr.Symbol.Split(Convert.ToChar(input.separatorAtrybutu));
                        var symbolRodzica = string.Format("{0}", czesciSymbolu[0]);

                        foreach (var item in input.lProdukty.Where(x => x.SymbolRodzica == symbolRodzica && x.IsProductParent == true))
                        {
                            wSklepie = item.WSklepie;
                            produkt_xml = item.SklepId.ToString();
                        }
                    }
                }

                // "WAR_ABC" becomes "ABC". Only the first matching parent supplies the attribute
                // names and values.
                string symbol = string.Format("{0}", dr.Symbol.Replace("WAR_", ""));

                // This lookup matches the parent by its Symbol. The lookup above matches by
                // SymbolRodzica, so one variant can take its shop flag and its attribute names
                // from different parent rows.
                foreach (var item in input.lProdukty.Where(x => x.IsProductParent == true && x.Symbol == symbol))
                {
                    bJestAtrybut = true;

                    atrybutNazwa = item.Atrybut;
                    atrybutNazwa2 = item.Atrybut2;
                    atrybutWartosc = item.Wartosc;
                    atrybutWartosc2 = item.Wartosc2;

                    break;
                }
            }
            else
            {
                // Every non-variant row reaches the export with czyProduktMaAtrybuty false.
                bJestAtrybut = false;
            }

            // The record is created before the database context is opened. Its type must be set
            // before the kit branch and the property block, which both test produkt.Typ.
            var produkt = new emoToolKit.Eksport.Interface.Produkt.ProduktInput();

            // "Komplet" (the ERP's kit) maps to Zestaw_Kupony and every other unlisted type maps to
            // Normalny. The kit branch below relies on this mapping.
            if (dr.Typ == "WARIANT_KOMBINACJA")
            {
                produkt.Typ = emoToolKit.Eksport.Interface.Produkt.ProduktInput.TypProduktu.Wariant_kombinacja;
            }
            else if (dr.Typ == "Komplet")
            {
                produkt.Typ = emoToolKit.Eksport.Interface.Produkt.ProduktInput.TypProduktu.Zestaw_Kupony;
            }
            else
            {
                produkt.Typ = emoToolKit.Eksport.Interface.Produkt.ProduktInput.TypProduktu.Normalny;
            }

            // This single context serves the kit, warehouse, category, feature and image queries.
            // It is disposed before the method returns, so nothing built here may rely on it
            // afterwards.
            using (var _s2sdbEntities = new subiekt2sklep.model.ralrotro(ConnStr))
            {
                // Slim when method 2 is set, or method 3 is set and the product (or its parent,
                // found above) is already in the shop. Otherwise Full.
                if (input.metodaAktualizacji == 2 || (input.metodaAktualizacji == 3 && wSklepie == true))
                {
                    typAktualizacji = emoToolKit.Eksport.produkt.TypAktualizacji.Slim;
                }
                else
                {
                    typAktualizacji = emoToolKit.Eksport.produkt.TypAktualizacji.Full;
                }

                // The group price list starts empty, and nothing in this method adds to it.
                produkt.Prices = new System.Collections.Generic.List<emoToolKit.Eksport.Interface.Produkt.GroupPrice>();

                // produktPowiazania collects the kit XML <powiazania> with one <produkt> element
                // per component. It is passed as xmlKomplet only for products that are not hidden.
                // Zestawy holds the same components as objects and is sent in both cases.
                string produktPowiazania = string.Empty;
                System.Collections.Generic.List<emoToolKit.Eksport.Interface.Produkt.Zestaw> Zestawy = new System.Collections.Generic.List<emoToolKit.Eksport.Interface.Produkt.Zestaw>();

                if (dr.Typ == "Komplet" && produkt.Typ == emoToolKit.Eksport.Interface.Produkt.ProduktInput.TypProduktu.Zestaw_Kupony)
                {
                    produktPowiazania = "<powiazania>";

                    try
                    {
                        // The "produktkpl" template comes from configuration for the current
                        // program id, and the kit's product id replaces {0}.
                        string query_zestaw = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "produktkpl"), dr.IdP);

                        // Each result row is one kit component: its ERP symbol, its quantity in
                        // kpl_Liczba and its product id in kpl_IdProduktKpl. The id is matched
                        // against the loaded product list to find the component's shop id and
                        // gross price.
                        foreach (Formatki.s_produkty.MakeSet row in _s2sdbEntities.Database.SqlQuery<Formatki.s_produkty.MakeSet>(query_zestaw))
                        {
                            long skid = 0;
                            decimal iloscSkladnikow = row.kpl_Liczba;

                            // A component missing from lProdukty gets shop id 0 and a null Price,
                            // and it counts as 0 in the recalculation.
                            lormeVan.Get.Produkty.ProductViewModel sklep = lProdukty.Where(x => x.Id == row.kpl_IdProduktKpl).FirstOrDefault();

                            if (sklep != null)
                            {
                                // SklepId is nullable here. A null value makes this cast throw,
                                // and the catch below then logs the error and clears the whole kit
                                // XML.
                                skid = (long)sklep.SklepId;
                            }

                            // Fractional ERP quantities are floored, so 1.5 becomes 1 and 0.5
                            // becomes 0. The XML below still carries the unfloored kpl_Liczba.
                            Zestawy.Add(new emoToolKit.Eksport.Interface.Produkt.Zestaw()
                            {
                                Qty = (int)Math.Floor(iloscSkladnikow),
                                ShopId = skid,
                                SKU = row.tw_Symbol,
                                Price = sklep?.Brutto
                            });

                            // The "stan" attribute carries the component's shop id, not a stock
                            // level. The symbol is HTML-encoded and the quantity uses
                            // current-culture formatting.
                            produktPowiazania = produktPowiazania + string.Format("<produkt stan=\"{2}\" symbol=\"{0}\">{1}</produkt>", System.Web.HttpUtility.HtmlEncode(row.tw_Symbol), row.kpl_Liczba.ToString(), skid);
                        }

                        #region Recalculation of sets

                        if (Zestawy.Count > 0)
                        {
                            // The kit's gross price dr.Brutto is spread over its components in
                            // proportion to each component's value. Example: A costs 10 with Qty 2
                            // (20) and B costs 30 with Qty 1 (30), so the sum is 50. For a kit at
                            // 100, A gets round(20/50 * 100/2) = 20 and B gets round(30/50 *
                            // 100/1) = 60, and 20*2 + 60 = 100.
                            decimal zestawSuma = Zestawy.Sum(x => (x.Price ?? 0) * x.Qty);
                            decimal iloscSkladnikow;
                            decimal? cenaBruttoSkladnikow;

                            // When no component has both a price and a positive Qty the sum is
                            // zero. Prices are then left as they are, and the division below never
                            // runs with a zero divisor.
                            if (zestawSuma > 0)
                            {
                                foreach (var item in Zestawy)
                                {
                                    iloscSkladnikow = item.Qty;
                                    cenaBruttoSkladnikow = item.Price;

                                    // This is the component's line value: unit price times floored
                                    // quantity, with a missing price counted as 0.
                                    cenaBruttoSkladnikow = (cenaBruttoSkladnikow ?? 0) * iloscSkladnikow;

                                    // A positive value here implies Qty is above zero, so the
                                    // division by item.Qty below cannot hit zero. Components with
                                    // no price or Qty 0 keep their price.
                                    if (cenaBruttoSkladnikow > 0)
                                    {
                                        decimal cenaSkladnika = ((decimal)cenaBruttoSkladnikow / zestawSuma);
                                        // Math.Round on decimals uses banker's rounding, so an
                                        // exact midpoint goes to the even cent: 20.125 becomes
                                        // 20.12 and 20.135 becomes 20.14.
                                        item.Price = (decimal?)(Math.Round((cenaSkladnika * (dr.Brutto / item.Qty)), 2));
                                    }
                                }
                            }

                            // The sum is recomputed from the rounded prices, and the remainder
                            // check below compares it with the kit's gross price.
                            zestawSuma = Zestawy.Sum(x => (x.Price ?? 0) * x.Qty);

                            // Rounding can leave a remainder. Example: three equal components with
                            // Qty 1 in a kit at 100 get 33.33 each, which sums to 99.99. The
                            // missing 0.01 is added to the unit price of the first component with
                            // a positive price, giving 33.34.
                            if (dr.Brutto != zestawSuma)
                            {
                                // The difference can also be negative. If rounding pushes the sum
                                // to 100.01 for a kit at 100, then 0.01 is subtracted from the
                                // chosen component.
                                var cenaWieksza = dr.Brutto - zestawSuma;
                                emoToolKit.Eksport.Interface.Produkt.Zestaw zestaw_item = Zestawy.Where(x => x.Price > 0).FirstOrDefault();

                                if (zestaw_item != null)
                                {
                                    zestaw_item.Price = zestaw_item.Price + cenaWieksza;
                                }
                            }
                        }

                        #endregion
                        
                        // The closing tag is appended only after all rows and the recalculation
                        // succeed. Any exception before it leads to the catch, which discards the
                        // whole XML string.
                        produktPowiazania = produktPowiazania + "</powiazania>";
                    }
                    catch (Exception ex)
                    {
                        evLog.WriteEntry("" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                        // Only the XML is cleared. Components already added to Zestawy before the
                        // failure stay in the list and are still sent as NowyZestaw.
                        produktPowiazania = string.Empty;
                    }
                }

                long atrybutId = 0;
                long takeTwoAttr = 0;
                int produktIdP = 0;
                long skId = 0;
                int wirtualnyProdukt = 0;
                decimal produktWaga = default;
                produktWaga = dr.Waga;
                atrybutId = dr.AtrybutId;
                produktIdP = dr.IdP;
                // The row's own shop id goes out as text in Wlasciwosci.SklepId. The parent's shop
                // id found above goes separately into p_KluczObcyRodzic.
                skId = dr.SklepId;
                wirtualnyProdukt = dr.Wirtualny;
                decimal produktWysokosc = default;
                decimal produktSzerokosc = default;
                decimal produktGlebokosc = default;
                produktWysokosc = dr.Wysokosc;
                produktSzerokosc = dr.Szerokosc;
                produktGlebokosc = dr.Glebokosc;

                // The unit-of-measure options passed in are attached as they are. No filtering by
                // product happens here.
                produkt.UomOptions = uomOptions;

                // KategoriaId starts as "0" and is replaced at the end of the category step by the
                // first assigned category. DefaultImageName starts empty and is set from a main
                // image. For a combination variant p_PN carries the parent symbol and p_PNcecha
                // the variant's own symbol. For every other type p_PN is the row's symbol and
                // p_PNcecha is empty.
                produkt.Wlasciwosci = new emoToolKit.Eksport.Interface.Produkt.Properties
                {
                    KodProducenta = dr.ProducentCode,
                    NazwaProducenta = dr.ProducerName,
                    Dystrybutor = dr.MarketPlaceId,
                    czyProduktMaAtrybuty = bJestAtrybut,
                    Flaga = dr.Flaga,
                    FlagaWartosc = dr.FlagaWartosc,
                    Gabaryt = dr.Gabaryt,
                    KategoriaId = "0",
                    p_AtrybutId = atrybutId.ToString(),
                    p_DataPromocji = DataZTekstu(dr.DataPromocji),
                    p_DataPromocjiHurt = DataZTekstu(dr.DataPromocjiHurt),
                    p_Id = produktIdP,
                    Produkt = produktIdP,
                    p_KluczObcy = produktIdP.ToString(),
                    p_KluczObcyRodzic = produkt_xml,
                    p_kodkreskowy = dr.KodKreskowy,
                    p_NumerDostawcy = dr.NumerDostawcy,
                    p_PKWIU = dr.PKWIU,
                    p_PN = produkt.Typ == emoToolKit.Eksport.Interface.Produkt.ProduktInput.TypProduktu.Wariant_kombinacja ? dr.SymbolRodzica : dr.Symbol,
                    p_PNcecha = produkt.Typ == emoToolKit.Eksport.Interface.Produkt.ProduktInput.TypProduktu.Wariant_kombinacja ? dr.Symbol : string.Empty,
                    p_Waga = produktWaga,
                    p_Wirtualny = wirtualnyProdukt != 0,
                    pro_KluczObcy = dr.ProducentId,
                    SklepId = skId.ToString(),
                    symbolRodzica = dr.SymbolRodzica,
                    p_URL = dr.Url,
                    p_Wysokosc = produktWysokosc,
                    p_Szerokosc = produktSzerokosc,
                    p_Glebokosc = produktGlebokosc,
                    DefaultImageName = string.Empty,
                    CodeCN = dr.CodeCN,
                    CountryOfOrigin = dr.CountryOfOrigin
                };

                // Besides the row's marketing flags, this block carries two export-wide options:
                // the per-warehouse stock switch and the tax-change switch passed in by the
                // caller.
                produkt.AtrybutyProduktu = new emoToolKit.Eksport.Interface.Produkt.ProduktNa
                {
                    p_BestSeller = dr.BestSeller,
                    p_DostawaGratis = dr.DostawaGratis,
                    p_Negocjuj = dr.Negocjacja,
                    p_Nowosc = dr.Nowosc,
                    p_Promocja = dr.Promocja,
                    p_PromocjaHurt = dr.PromocjaHurt,
                    p_Start = dr.Start,
                    p_WyborSpedytora = dr.WyborSpedytora.ToLower(),
                    p_Wyprzedaz = dr.Wyprzedaz,
                    p_Zapowiedz = dr.Zapowiedz,
                    WysylajStanNaMagazyny = sendStanyProduktow,
                    Lokalizacja = dr.Lokalizacja,
                    ChangeTaxProduct = changeProductTax,
                    PoleDodatkowe1 = dr.PoleDodatkowe1,
                    PoleDodatkowe2 = dr.PoleDodatkowe2,
                    PoleDodatkowe3 = dr.PoleDodatkowe3,
                    PoleDodatkowe4 = dr.PoleDodatkowe4
                };

                // A combination variant sends its own twelve attribute name and value pairs taken
                // from the row. variantImage is fixed at "0".
                if (produkt.Typ == emoToolKit.Eksport.Interface.Produkt.ProduktInput.TypProduktu.Wariant_kombinacja)
                {
                    produkt.Atrybut = new emoToolKit.Eksport.Interface.Produkt.Atrybut
                    {
                        Nazwa = dr.Atrybut,
                        Nazwa2 = dr.Atrybut2,
                        Nazwa3 = dr.Atrybut3,
                        Nazwa4 = dr.Atrybut4,
                        Nazwa5 = dr.Atrybut5,
                        Nazwa6 = dr.Atrybut6,
                        Nazwa7 = dr.Atrybut7,
                        Nazwa8 = dr.Atrybut8,
                        Nazwa9 = dr.Atrybut9,
                        Nazwa10 = dr.Atrybut10,
                        Nazwa11 = dr.Atrybut11,
                        Nazwa12 = dr.Atrybut12,
                        Wartosc = dr.Wartosc,
                        Wartosc2 = dr.Wartosc2,
                        Wartosc3 = dr.Wartosc3,
                        Wartosc4 = dr.Wartosc4,
                        Wartosc5 = dr.Wartosc5,
                        Wartosc6 = dr.Wartosc6,
                        Wartosc7 = dr.Wartosc7,
                        Wartosc8 = dr.Wartosc8,
                        Wartosc9 = dr.Wartosc9,
                        Wartosc10 = dr.Wartosc10,
                        Wartosc11 = dr.Wartosc11,
                        Wartosc12 = dr.Wartosc12,
                        SeparatorAtrybutu = input.separatorAtrybutu,
                        variantImage = "0"
                    };
                }
                else if (input.exportAtrybutu || dr.Typ == "WARIANT_ATRYBUT")
                {
                    // Here only two pairs are sent, taken from the parent found by symbol. When
                    // attribute export is on, rows of any other type also land here, and without a
                    // matching parent they get an Atrybut with empty names and values.
                    produkt.Atrybut = new emoToolKit.Eksport.Interface.Produkt.Atrybut
                    {
                        SeparatorAtrybutu = input.separatorAtrybutu,
                        Wariant = new emoToolKit.Eksport.Interface.Produkt.Wariant
                        {
                            Name = atrybutNazwa,
                            Value = atrybutWartosc
                        },
                        Wariant2 = new emoToolKit.Eksport.Interface.Produkt.Wariant
                        {
                            Name = atrybutNazwa2,
                            Value = atrybutWartosc2
                        }
                    };
                }

                // A group id that is missing or not numeric parses to 0 and is sent as "0" in
                // p_GrupaId.
                int grupaId = 0;
                int.TryParse(dr.Grupa, out grupaId);

                // This pattern only decides whether the cache-marker rewrite below runs at all. It
                // needs img tags ending in " /><br />".
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"<(img)[^>]+src ?= ?[""']?([^'""]+)[^>]+ ?( data-msthumb=""1"")?[^>]+( \/><br \/>)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                string opisProduktu = dr.Opis;
                // Editor fragment markers are removed before the image patterns are applied.
                opisProduktu = System.Text.RegularExpressions.Regex.Replace(opisProduktu, @"\<!--StartFragment-->", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                if (regex.Match(opisProduktu).Success)
                {
                    // Replacements are made on a copy, so the matches still come from the
                    // unchanged original description.
                    string newOpisProduktu = opisProduktu;

                    // Images whose src carries a cache query parameter get a data-msthumb="1"
                    // marker appended to the tag.
                    foreach (System.Text.RegularExpressions.Match image in System.Text.RegularExpressions.Regex.Matches(opisProduktu, @"(<img[^>]+src=(""|'))([^>]+)((""|')[^>]+>)"))
                    {
                        if (image.Groups[2].Value.Contains("?cache=") ||
                             image.Groups[2].Value.Contains("&cache="))
                        {
                            newOpisProduktu = newOpisProduktu.Replace(image.Groups[1].Value + image.Groups[2].Value + image.Groups[3].Value, image.Groups[1].Value + image.Groups[2].Value + image.Groups[3].Value + " data-msthumb=\"1\" />");
                        }
                    }


                    opisProduktu = newOpisProduktu;
                }

                // The list stays empty when description images are disabled or the description has
                // no img tag. The description-image export near the end then adds nothing.
                System.Collections.Generic.List<HtmlAgilityPack.HtmlAttribute> wybraneAtrybuty = new System.Collections.Generic.List<HtmlAgilityPack.HtmlAttribute>();

                if (!input.bezZdjecZOpisuProduktu)
                {
                    // HtmlAgilityPack parses the description, and the re-serialised HTML below
                    // replaces the original text.
                    HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                    doc.LoadHtml(opisProduktu);

                    // SelectNodes returns null, not an empty collection, when nothing matches.
                    if (doc.DocumentNode.SelectNodes("//img") != null)
                    {
                        // The src attributes are collected before any node is removed. The list is
                        // reused further down to export these pictures as images, so it must be
                        // built here even when the nodes are then deleted.
                        wybraneAtrybuty = doc.DocumentNode.SelectNodes("//img").SelectMany(x => x.Attributes).Where(a => a.Name == "src").ToList();

                        foreach (HtmlAgilityPack.HtmlAttribute img in wybraneAtrybuty)
                        {
                            // These three path patterns mark pictures that are taken out of the
                            // description and exported as separate product images instead.
                            if (img.Value.Contains("imager/produkty/") || img.Value.Contains("iai_photos/") || img.Value.Contains("upload/files"))
                            {
                                // With bezUsuwaniaZdjecZOpisuProduktu set, matching pictures stay
                                // in the description HTML. They are still in wybraneAtrybuty, so
                                // they are also exported as product images later.
                                if (!input.bezUsuwaniaZdjecZOpisuProduktu)
                                {
                                    // Only the img node is detached. The collected attribute keeps
                                    // its value, so it can still be read when the pictures are
                                    // exported.
                                    img.OwnerNode.Remove();
                                }
                            }
                        }

                        // The description is re-serialised only when it contains at least one img
                        // tag.
                        opisProduktu = doc.DocumentNode.InnerHtml;
                    }
                }

                // The SEO fields are filled only when SEOERP is set. MetaKeywords joins the name,
                // with &quot; removed, and the producer, for example name Buty and producer X
                // gives "Buty, X". p_Opis drops every [tpl_zdj...] placeholder, each up to its
                // first closing bracket. Custom fields are looked up by the product's ERP id, and
                // a missing entry or a null dictionary gives an empty list.
                produkt.Opis = new emoToolKit.Eksport.Interface.Produkt.Description
                {
                    Jezyk = "0",
                    MetaDescription = input.SEOERP ? dr.Skrot : string.Empty,
                    MetaKeywords = input.SEOERP ? string.Format("{0}, {1}", dr.Nazwa.Replace("&quot;", ""), dr.Producent) : string.Empty,
                    MetaTag = "",
                    MetaTitle = input.SEOERP ? dr.Skrot : string.Empty,
                    p_Dystrybutor = dr.Dostawca,
                    p_Grupa = dr.NazwaGrupy,
                    p_GrupaId = grupaId.ToString(),
                    p_MapSetId = dr.MapSetId.ToString(),
                    p_JM = dr.JM,
                    CenaJednostkowa = dr.CenaJednostkowa,
                    MiaraCenyJednostkowej = dr.MiaraCenyJednostkowej,
                    PrzelicznikCenyJednostkowej = dr.PrzelicznikCenyJednostkowej,
                    p_Nazwa = dr.Nazwa,
                    p_Opis = System.Text.RegularExpressions.Regex.Replace(opisProduktu, @"\[tpl_zdj.*?\]", string.Empty),
                    p_Producent = dr.Producent,
                    p_Skrot = dr.Skrot,
                    p_Uwaga = dr.Uwagi,
                    Fields = productCustomFields != null && productCustomFields.ContainsKey(dr.IdP)
                            ? productCustomFields[dr.IdP]
                                .Select(field => new emoToolKit.Eksport.Interface.Produkt.Field
                                  {
                                      Name = field.Name,
                                      Value = field.Value
                                  })
                                .ToList()
                            : new System.Collections.Generic.List<emoToolKit.Eksport.Interface.Produkt.Field>()
                };
                bool produktUkryty = false;
                produktUkryty = dr.Ukryty;
                // The default empty warehouse list is what non-cCommerce services fill below,
                // while the cCommerce branch builds a new one.
                emoToolKit.ERP.web.cmagazyn webmagazyny = new emoToolKit.ERP.web.cmagazyn();

                // For cCommerce, stock per warehouse is read directly and formatted with a dot
                // decimal separator. Ilosc here is not clamped and uses current-culture
                // formatting.
                if (input.typWebserwisu == "cCommerce")
                {
                    // The "magazyn_cechy" template takes the selected warehouses as {0} and the
                    // product id as {1}, and returns one row per warehouse.
                    var stan_produktu = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "magazyn_cechy"), input.jakieMagazyny, dr.IdP);
                    System.Globalization.NumberFormatInfo nFormat = new System.Globalization.CultureInfo("en-EN", false).NumberFormat;
                    System.Data.Entity.Infrastructure.DbRawSqlQuery<Formatki.s_produkty.MagazynCechy> xx = _s2sdbEntities.Database.SqlQuery<Formatki.s_produkty.MagazynCechy>(stan_produktu);
                    webmagazyny = new emoToolKit.ERP.web.cmagazyn();

                    foreach (s_produkty.MagazynCechy ss in xx)
                    {
                        decimal dResStan = ss.st_Stan;
                        decimal dResRez = ss.st_StanRez;
                        decimal dResStanFinal;

                        // Example: stock 10 and reservation 3 give Ilosc "7", or "10" when
                        // stanBezRezerwacji is set. Stan and Rezerwacja are sent as they are in
                        // both cases.
                        if (input.stanBezRezerwacji)
                        {
                            dResStanFinal = dResStan;
                        }
                        else
                        {
                            dResStanFinal = dResStan - dResRez;
                        }

                        emoToolKit.ERP.web.webMagazynCecha magazynCecha = new emoToolKit.ERP.web.webMagazynCecha
                        {
                            Ilosc = (dResStanFinal).ToString(),
                            Rezerwacja = (dResRez).ToString("N", nFormat),
                            Stan = (dResStan).ToString("N", nFormat),
                            Kod = dr.Symbol,
                            Magazyn = ss.st_MagId.ToString(),
                            Mag_Glowny = ss.mag_Glowny
                        };

                        webmagazyny.Magazyny.Add(magazynCecha);
                    }
                }
                else
                {
                    // Two decimals and no grouping with a comma decimal separator: 1234.5 becomes
                    // "1234,50". Available stock below zero becomes 0, and then kit component
                    // stock (Skladniki) is added to both Ilosc and Stan.
                    System.Globalization.NumberFormatInfo nFormat = new System.Globalization.CultureInfo("pl-PL", false).NumberFormat;

                    nFormat.NumberDecimalDigits = 2;
                    nFormat.NumberGroupSeparator = "";

                    foreach (Formatki.s_produkty.StanyN stan in stanyMagazynowe)
                    {
                        decimal iloscStan = stan.Stan - stan.Rezerwacja;

                        if (iloscStan < 0)
                        {
                            iloscStan = 0;
                        }

                        // Component stock is added after the clamp. Stock 2, reservation 5 and
                        // Skladniki 4 give iloscStan 0, so Ilosc is "4,00" and Stan is "6,00".
                        emoToolKit.ERP.web.webMagazynCecha webmagazyn = new emoToolKit.ERP.web.webMagazynCecha
                        {
                            Ilosc = (iloscStan + stan.Skladniki).ToString("N", nFormat),
                            Rezerwacja = stan.Rezerwacja.ToString("N", nFormat),
                            Stan = (stan.Stan + stan.Skladniki).ToString("N", nFormat),
                            Magazyn = stan.NazwaMagazynu,
                            Kod = dr.Symbol
                        };

                        // A warehouse with no shop mapping keeps the default ShopWarehouseId.
                        if (shopWarehouse != null && shopWarehouse.Count > 0)
                        {
                            // The first mapping row for this ERP warehouse id wins.
                            var warehouse = shopWarehouse.Where(x => x.mag_MagazynId == stan.IdMagazynu).FirstOrDefault();

                            if (warehouse != null)
                            {
                                webmagazyn.ShopWarehouseId = warehouse.mag_ShopWarehouse;
                            }
                        }

                        webmagazyny.Magazyny.Add(webmagazyn);
                    }
                }

                // A hidden product is sent with zero stock, no warehouses, no kit XML and no
                // visibility. The kit component list is still attached.
                if (produktUkryty)
                {
                    // Both typDost and typNieDost are taken from the unavailable settings here:
                    // the row's IdCzasNiema, or input.typNieDost when it is empty or "none".
                    produkt.Stan = new emoToolKit.Eksport.Interface.Produkt.Stock
                    {
                        czasDost = string.IsNullOrEmpty(dr.CzasRealizacjiWartoscDostepny) ? input.czasDost : dr.CzasRealizacjiWartoscDostepny,
                        czasNieDost = string.IsNullOrEmpty(dr.CzasRealizacjiWartoscNiedostepny) ? input.czasNieDost : dr.CzasRealizacjiWartoscNiedostepny,
                        Dostawa = string.Empty,
                        Ilosc = 0,
                        Sprzedano = produktSprzedano,
                        SalesSixtyDays = produktSalesSixtyDays,
                        Magazyn = null,
                        p_Dostepny = false,
                        p_Widok = false,
                        p_CzasDostepnosci = string.Empty,
                        p_MinOrder = string.Empty,
                        p_Rezerwacja = 0,
                        p_StatusDostepnosci = string.Empty,
                        typDost = string.IsNullOrEmpty(dr.IdCzasNiema) || dr.IdCzasNiema == "none" ? input.typNieDost : dr.IdCzasNiema,
                        typNieDost = string.IsNullOrEmpty(dr.IdCzasNiema) || dr.IdCzasNiema == "none" ? input.typNieDost : dr.IdCzasNiema,
                        xmlKomplet = string.Empty,
                        NowyZestaw = Zestawy,
                        UseDefaultNotifyQty = dr.UseDefaultNotifyQty
                    };

                    // A hidden product always uses the unavailable delivery type, with "0" when it
                    // is empty.
                    produkt.Stan.p_CzasDostepnosci = produkt.Stan.typNieDost;

                    if (produkt.Stan.p_CzasDostepnosci == string.Empty)
                    {
                        produkt.Stan.p_CzasDostepnosci = "0";
                    }
                }
                else
                {
                    // StanFizyczny never drops below 0. Example: stock 10 with StanPole 3 gives
                    // physical 7 and virtual 3.
                    produkt.Stan = new emoToolKit.Eksport.Interface.Produkt.Stock
                    {
                        czasDost = string.IsNullOrEmpty(dr.CzasRealizacjiWartoscDostepny) ? input.czasDost : dr.CzasRealizacjiWartoscDostepny,
                        czasNieDost = string.IsNullOrEmpty(dr.CzasRealizacjiWartoscNiedostepny) ? input.czasNieDost : dr.CzasRealizacjiWartoscNiedostepny,
                        HourQty = dr.HourQty,
                        VirtualHit = dr.VirtualHit,
                        HourNoQty = dr.HourNoQty,
                        Dostawa = dr.Dostawa,
                        Ilosc = produktStan,
                        StanFizyczny = Math.Max(0, produktStan - (dr.StanPole ?? 0)),
                        StanWirtualny = dr.StanPole ?? 0,
                        Sprzedano = produktSprzedano,
                        SalesSixtyDays = produktSalesSixtyDays,
                        Magazyn = webmagazyny,
                        p_Dostepny = produktStan > 0 ? true : false,
                        p_Widok = produktStan <= 0 && input.ukryjNiedostepne == true ? false : true,
                        p_CzasDostepnosci = string.Empty,
                        p_MinOrder = string.Empty,
                        p_Rezerwacja = produktRezerwacja,
                        p_StatusDostepnosci = dr.OpisDostepnosci,
                        typDost = string.IsNullOrEmpty(dr.IdCzasJest) || dr.IdCzasJest == "none" ? input.typDost : dr.IdCzasJest,
                        typNieDost = string.IsNullOrEmpty(dr.IdCzasNiema) || dr.IdCzasNiema == "none" ? input.typNieDost : dr.IdCzasNiema,
                        xmlKomplet = produktPowiazania,
                        NowyZestaw = Zestawy,
                        UseDefaultNotifyQty = dr.UseDefaultNotifyQty
                    };

                    // The configured default visibility overrides the stock-based rule above.
                    if (input.CzyDomyslnaWartoscWidocznosc)
                    {
                        // Without the override, a product with stock 0 is hidden only when
                        // ukryjNiedostepne is set. With the override on, every product that is not
                        // hidden gets the configured value, whatever its stock.
                        produkt.Stan.p_Widok = input.DomyslnaWartoscWidocznosc;
                    }

                    // The delivery type follows current stock, and "0" stands in when it is empty.
                    produkt.Stan.p_CzasDostepnosci = produktStan > 0 ? produkt.Stan.typDost : produkt.Stan.typNieDost;

                    if (produkt.Stan.p_CzasDostepnosci == string.Empty)
                    {
                        produkt.Stan.p_CzasDostepnosci = "0";
                    }
                }

                // Local suffixes do not follow the row fields: produktCenaBrutto7 to 13 hold
                // Brutto3 to Brutto9 and fill Poziom3 to Poziom9. Suffixes 4 and 5 hold the
                // wholesale promo and promo prices, and 6 holds the SRP.
                decimal produktCenaBrutto = dr.Brutto;
                decimal produktCenaBrutto2 = dr.Brutto2;
                decimal produktCenaBrutto4 = dr.CenaPromoHurtB;
                decimal produktCenaBrutto5 = dr.CenaPromoB;
                decimal produktCenaBrutto6 = dr.CenaSRPB;
                decimal produktCenaBrutto7 = dr.Brutto3;
                decimal produktCenaBrutto8 = dr.Brutto4;
                decimal produktCenaBrutto9 = dr.Brutto5;
                decimal produktCenaBrutto10 = dr.Brutto6;
                decimal produktCenaBrutto11 = dr.Brutto7;
                decimal produktCenaBrutto12 = dr.Brutto8;
                decimal produktCenaBrutto13 = dr.Brutto9;
                // The ERP purchase price is net. Its gross value is derived from the VAT rate two
                // lines down, unless the input lists supply both values.
                decimal produktCenaZakupuGfx = dr.CenaZakupu;
                decimal produktCenaNetto = dr.Netto;
                decimal produktCenaNetto2 = dr.Netto2;
                decimal produktCenaNetto4 = dr.CenaPromoHurt;
                decimal produktCenaNetto5 = dr.CenaPromo;
                decimal produktCenaNetto6 = dr.CenaSRP;
                decimal produktCenaNetto7 = dr.Netto3;
                decimal produktCenaNetto8 = dr.Netto4;
                decimal produktCenaNetto9 = dr.Netto5;
                decimal produktCenaNetto10 = dr.Netto6;
                decimal produktCenaNetto11 = dr.Netto7;
                decimal produktCenaNetto12 = dr.Netto8;
                decimal produktCenaNetto13 = dr.Netto9;
                decimal produktCenaVAT = dr.StawkaVAT;
                // Gross purchase price derived from the VAT rate: 100 at 23% gives 123.00.
                decimal produktCenaZakupuGfxBrutto = Math.Round(produktCenaZakupuGfx * (1 + produktCenaVAT / 100), 2);

                decimal produktCenaZakupuMag = default;
                decimal produktCenaZakupuMagBrutto = default;

                // A positive purchase price from the input lists overrides the ERP purchase price.
                // A positive average price sets the stock purchase price.
                if (produktCenaZakupu > 0)
                {
                    // The gross purchase price then comes from the list as it is. It is not
                    // recomputed from the VAT rate.
                    produktCenaZakupuGfx = produktCenaZakupu;
                    produktCenaZakupuGfxBrutto = produktCenaZakupuBrutto;
                }

                if (produktSredniaCena > 0)
                {
                    // The average price sets the stock purchase price only when it is positive.
                    // Otherwise p_UsrednionaCenaZakupu stays 0.
                    produktCenaZakupuMag = produktSredniaCena;
                    produktCenaZakupuMagBrutto = produktSredniaCenaBrutto;
                }

                // produktCenaZakupu is only non-zero when SendPurchasePrice is set, so a purchase
                // price, when present, always replaces the average price here.
                if (input.SendPurchasePrice && produktCenaZakupu > 0)
                {
                    produktCenaZakupuMag = produktCenaZakupu;
                    produktCenaZakupuMagBrutto = produktCenaZakupuBrutto;
                }

                // In gross mode, except for woo, the Netto block is filled with gross values too,
                // so both blocks carry identical gross prices.
                if (input.aktEksportBrutto && webserwis != "woo")
                {
                    // Promo prices are sent only while a promotion or sale is active. With
                    // Promocja false and Wyprzedaz false, p_CenaPromo is 0 even when the row holds
                    // a promo price. Likewise the wholesale promo needs PromocjaHurt or Wyprzedaz.
                    produkt.Cena = new emoToolKit.Eksport.Interface.Produkt.Price
                    {
                        Brutto = new emoToolKit.Eksport.Interface.Produkt.PriceType
                        {
                            p_Cena = produktCenaBrutto,
                            p_Hurt = produktCenaBrutto2,
                            p_CenaPromo = dr.Promocja || dr.Wyprzedaz ? produktCenaBrutto5 : 0,
                            p_CenaHurtPromo = dr.PromocjaHurt || dr.Wyprzedaz ? produktCenaBrutto4 : 0,
                            p_SRP = produktCenaBrutto6,
                            Poziom3 = produktCenaBrutto7,
                            Poziom4 = produktCenaBrutto8,
                            Poziom5 = produktCenaBrutto9,
                            Poziom6 = produktCenaBrutto10,
                            Poziom7 = produktCenaBrutto11,
                            Poziom8 = produktCenaBrutto12,
                            Poziom9 = produktCenaBrutto13,
                            p_CenaZakupu = produktCenaZakupuGfxBrutto,
                            p_UsrednionaCenaZakupu = produktCenaZakupuMagBrutto
                        },
                        Netto = new emoToolKit.Eksport.Interface.Produkt.PriceType
                        {
                            p_CenaZakupu = produktCenaZakupuGfxBrutto,
                            p_Cena = produktCenaBrutto,
                            p_Hurt = produktCenaBrutto2,
                            p_CenaPromo = dr.Promocja || dr.Wyprzedaz ? produktCenaBrutto5 : 0,
                            p_CenaHurtPromo = dr.PromocjaHurt || dr.Wyprzedaz ? produktCenaBrutto4 : 0,
                            p_SRP = produktCenaBrutto6,
                            Poziom3 = produktCenaBrutto7,
                            Poziom4 = produktCenaBrutto8,
                            Poziom5 = produktCenaBrutto9,
                            Poziom6 = produktCenaBrutto10,
                            Poziom7 = produktCenaBrutto11,
                            Poziom8 = produktCenaBrutto12,
                            Poziom9 = produktCenaBrutto13,
                            p_UsrednionaCenaZakupu = produktCenaZakupuMagBrutto
                        },
                        p_VAT = dr.StawkaVAT.ToString(),
                        p_VATZakupu = dr.StawkaVATZakupu.ToString(),
                        p_VATSymbol = dr.SymbolVAT,
                        p_VATSymbolZakupu = dr.SymbolVATZakupu,
                        p_Waluta = dr.Waluta,
                        p_Waluta2 = dr.Waluta2,
                        p_Waluta3 = dr.Waluta3,
                        p_Waluta4 = dr.Waluta4,
                        p_Waluta5 = dr.Waluta5,
                        p_Waluta6 = dr.Waluta6,
                        p_Waluta7 = dr.Waluta7,
                        p_Waluta8 = dr.Waluta8,
                        p_Waluta9 = dr.Waluta9
                    };
                }
                else
                {
                    // Netto holds real net prices here, while the purchase price in the Brutto
                    // block stays gross.
                    produkt.Cena = new emoToolKit.Eksport.Interface.Produkt.Price
                    {
                        Brutto = new emoToolKit.Eksport.Interface.Produkt.PriceType
                        {
                            p_Cena = produktCenaBrutto,
                            p_Hurt = produktCenaBrutto2,
                            p_CenaPromo = dr.Promocja || dr.Wyprzedaz ? produktCenaBrutto5 : 0,
                            p_CenaHurtPromo = dr.PromocjaHurt || dr.Wyprzedaz ? produktCenaBrutto4 : 0,
                            p_SRP = produktCenaBrutto6,
                            Poziom3 = produktCenaBrutto7,
                            Poziom4 = produktCenaBrutto8,
                            Poziom5 = produktCenaBrutto9,
                            Poziom6 = produktCenaBrutto10,
                            Poziom7 = produktCenaBrutto11,
                            Poziom8 = produktCenaBrutto12,
                            Poziom9 = produktCenaBrutto13,
                            p_CenaZakupu = produktCenaZakupuGfxBrutto,
                            p_UsrednionaCenaZakupu = produktCenaZakupuMagBrutto
                        },
                        Netto = new emoToolKit.Eksport.Interface.Produkt.PriceType
                        {
                            p_CenaZakupu = produktCenaZakupuGfx,
                            p_Cena = produktCenaNetto,
                            p_Hurt = produktCenaNetto2,
                            p_CenaPromo = dr.Promocja || dr.Wyprzedaz ? produktCenaNetto5 : 0,
                            p_CenaHurtPromo = dr.PromocjaHurt || dr.Wyprzedaz ? produktCenaNetto4 : 0,
                            p_SRP = produktCenaNetto6,
                            Poziom3 = produktCenaNetto7,
                            Poziom4 = produktCenaNetto8,
                            Poziom5 = produktCenaNetto9,
                            Poziom6 = produktCenaNetto10,
                            Poziom7 = produktCenaNetto11,
                            Poziom8 = produktCenaNetto12,
                            Poziom9 = produktCenaNetto13,
                            p_UsrednionaCenaZakupu = produktCenaZakupuMag
                        },
                        p_VAT = dr.StawkaVAT.ToString(),
                        p_VATZakupu = dr.StawkaVATZakupu.ToString(),
                        p_VATSymbol = dr.SymbolVAT,
                        p_VATSymbolZakupu = dr.SymbolVATZakupu,
                        p_Waluta = dr.Waluta,
                        p_Waluta2 = dr.Waluta2,
                        p_Waluta3 = dr.Waluta3,
                        p_Waluta4 = dr.Waluta4,
                        p_Waluta5 = dr.Waluta5,
                        p_Waluta6 = dr.Waluta6,
                        p_Waluta7 = dr.Waluta7,
                        p_Waluta8 = dr.Waluta8,
                        p_Waluta9 = dr.Waluta9
                    };
                }

                // Shop categories are resolved only on a Full update, and never for combination
                // variants.
                if (typAktualizacji == emoToolKit.Eksport.produkt.TypAktualizacji.Full && produkt.Typ != emoToolKit.Eksport.Interface.Produkt.ProduktInput.TypProduktu.Wariant_kombinacja)
                {
                    // An exception anywhere in the category step is logged with the product's
                    // symbol and name. Categories added before it stay, and KategoriaId stays "0"
                    // because the last assignment is skipped.
                    try
                    {
                        // kategoriaOff turns off only the rules based on category names. Group and
                        // feature mappings below still run unless grupyOff is set.
                        if (!input.kategoriaOff)
                        {
                            System.Text.RegularExpressions.Regex regexKategoria;

                            if (input.NowaKategoria)
                            {
                                // New naming expects "Kategoria_<digits>.<name>". The old naming
                                // expects four parts separated by spaces or dots, with the shop id
                                // last and the level third.
                                regexKategoria = new System.Text.RegularExpressions.Regex(@"(?<c1>Kategoria_\d{1,})([.]{1})(?<nazwa>.+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            }
                            else
                            {
                                // Example for the old naming: "Sklep 1 2 15" gives group 3 "2" as
                                // the level and group 4 "15" as the shop category id.
                                regexKategoria = new System.Text.RegularExpressions.Regex(@"(.+)[ .](\d+)[ .](\d+)[ .](.+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            }

                            System.Text.RegularExpressions.Regex regexWarGrupa = new System.Text.RegularExpressions.Regex("(.+)[ .](\\d+)[ .](\\d+)[ .](\\d+)[ .](.+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            System.Text.RegularExpressions.Match m;
                            // The "kategorie" template receives the product's ERP id and returns
                            // the product's ERP categories with their names and parent ids.
                            string query_kategorie = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "kategorie"), produkt.Wlasciwosci.Produkt);
                            System.Collections.Generic.List<Formatki.s_produkty.KategorieERP> result = _s2sdbEntities.Database.SqlQuery<Formatki.s_produkty.KategorieERP>(query_kategorie).ToList<Formatki.s_produkty.KategorieERP>();

                            // The lookup table for the new naming is read for every product, even
                            // when the old naming is in use.
                            string query_kategorieNowaRead = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "kategoriaNowa"), input.IdUstawienia);

                            System.Collections.Generic.List<Formatki.s_produkty.KategorieERPNowa> resultNowa = _s2sdbEntities.Database.SqlQuery<Formatki.s_produkty.KategorieERPNowa>(query_kategorieNowaRead).ToList<Formatki.s_produkty.KategorieERPNowa>();

                            // Rows are processed by ascending cht_Nadkat. This order decides which
                            // category is added first, and so which one is displayed. Category
                            // rules from groups and features are appended after these.
                            foreach (Formatki.s_produkty.KategorieERP row in result.Where(x => regexKategoria.IsMatch(x.ctw_Nazwa)).OrderBy(x => x.cht_Nadkat))
                            {
                                emoToolKit.Eksport.Interface.ProKat.ProKat addProductCategory = new emoToolKit.Eksport.Interface.ProKat.ProKat
                                {
                                    Produkt = 0
                                };

                                string kat_sklep = "0";
                                long kategoriaIDSklep;

                                if (regexKategoria.IsMatch(row.ctw_Nazwa))
                                {
                                    m = regexKategoria.Match(row.ctw_Nazwa);

                                    if (input.NowaKategoria)
                                    {
                                        // New naming first looks up a hash of
                                        // "IdUstawienia#lowercased name_". Next it tries the hash
                                        // extended with each candidate's shop id. Finally it falls
                                        // back to a plain name match, where the last matching row
                                        // wins.
                                        string _katName = emoToolKit.objekty.AB.plik.HashString(string.Format("{0}#{1}_", input.IdUstawienia, row.ctw_Nazwa.ToLower()));

                                        // The hash is matched against kc_SK. When several rows
                                        // share it, the last one's shop id is kept.
                                        foreach (Formatki.s_produkty.KategorieERPNowa item in resultNowa.Where(x => x.kc_SK == _katName).ToList())
                                        {
                                            kat_sklep = item.kat_SklepId.ToString();
                                        }

                                        if (kat_sklep == "0")
                                        {
                                            foreach (Formatki.s_produkty.KategorieERPNowa item in resultNowa.Where(x => x.kc_K == row.ctw_Nazwa.ToLower()).ToList())
                                            {
                                                _katName = emoToolKit.objekty.AB.plik.HashString(string.Format("{0}#{1}_{2}", input.IdUstawienia, row.ctw_Nazwa.ToLower(), item.kat_SklepId.ToString()));

                                                if (item.kc_SK == _katName)
                                                {
                                                    kat_sklep = item.kat_SklepId.ToString();
                                                    break;
                                                }
                                            }

                                            if (kat_sklep == "0")
                                            {
                                                foreach (Formatki.s_produkty.KategorieERPNowa item in resultNowa.Where(x => x.kc_K == row.ctw_Nazwa.ToLower()).ToList())
                                                {
                                                    kat_sklep = item.kat_SklepId.ToString();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Old naming takes the shop id straight from the fourth
                                        // part of the name, with no table lookup.
                                        kat_sklep = m.Groups[4].Value.ToString();
                                    }

                                    // .NET numbers unnamed groups before named ones. With the new
                                    // pattern, group 3 is therefore the named part nazwa, so
                                    // "Kategoria_5.Buty" gives the level "Buty".
                                    addProductCategory.Poziom = m.Groups[3].Value;
                                }
                                else if (input.NowaKategoria == false && regexWarGrupa.IsMatch(row.ctw_Nazwa))
                                {
                                    m = regexWarGrupa.Match(row.ctw_Nazwa.ToString());
                                    kat_sklep = m.Groups[1].Value.ToString();
                                    addProductCategory.Poziom = m.Groups[2].Value.ToString();
                                }

                                kategoriaIDSklep = 0;
                                // A non-numeric or missing shop id parses to 0, and that category
                                // is skipped.
                                long.TryParse(kat_sklep, out kategoriaIDSklep);

                                if (kategoriaIDSklep > 0)
                                {
                                    // The name and the tree come from the shop category list
                                    // passed in. KluczObcy keeps the ERP category id, so the shop
                                    // entry can be traced back to its source.
                                    addProductCategory.Kategoria = kategoriaIDSklep;
                                    addProductCategory.Nazwa = GetCategoryShopName(kategoriaIDSklep.ToString(), lKatSklepowe);
                                    addProductCategory.Tree = GetTree(kategoriaIDSklep, lKatSklepowe);
                                    addProductCategory.KluczObcy = row.cht_Id.ToString();
                                    addProductCategory.Symbol = produkt.Wlasciwosci.p_PN;
                                    produkt.ProduktyWKategorii.Add(addProductCategory);
                                }
                            }
                        }


                        // grupyOff skips both the group mappings and the feature mappings.
                        if (!input.grupyOff)
                        {
                            // The "kategorie2" template receives the product id and the shop
                            // setting id and returns group-to-category mappings.
                            var query_kategoria = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "kategorie2"), produkt.Wlasciwosci.Produkt, input.IdUstawienia);
                            System.Collections.Generic.List<Formatki.s_produkty.Kategorie2> kategorie = _s2sdbEntities.Database.SqlQuery<Formatki.s_produkty.Kategorie2>(query_kategoria).ToList<Formatki.s_produkty.Kategorie2>();

                            foreach (Formatki.s_produkty.Kategorie2 k in kategorie)
                            {
                                // Category 0 is ignored. Feature 0 means the group mapping applies
                                // without a feature check.
                                if (k.km_Kategoria != 0)
                                {
                                    if (k.km_Cecha == 0 || CheckCechaTw(k.km_Cecha, produkt.Wlasciwosci.Produkt, _s2sdbEntities, input.IdProgramu))
                                    {
                                        long kat_sklep = k.km_Kategoria;

                                        emoToolKit.Eksport.Interface.ProKat.ProKat addProductCategory = new emoToolKit.Eksport.Interface.ProKat.ProKat();
                                        addProductCategory.Produkt = 0;
                                        addProductCategory.Kategoria = kat_sklep;
                                        // The "Grupa:" and "Cecha:" prefixes mark where each
                                        // mapping came from. Nothing removes duplicates, so the
                                        // same shop category can be added once per matching rule.
                                        addProductCategory.KluczObcy = string.Format("Grupa:{0}", k.grt_Id);
                                        addProductCategory.Symbol = produkt.Wlasciwosci.p_PN;
                                        addProductCategory.Nazwa = GetCategoryShopName(kat_sklep.ToString(), lKatSklepowe);
                                        produkt.ProduktyWKategorii.Add(addProductCategory);
                                    }
                                }
                            }

                            var query_kategorie_cechy = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "kategorie2cechy"), produkt.Wlasciwosci.Produkt.ToString(), input.IdUstawienia);
                            System.Collections.Generic.List<Formatki.s_produkty.Kategorie2Cechy> kategorie_cechy = _s2sdbEntities.Database.SqlQuery<Formatki.s_produkty.Kategorie2Cechy>(query_kategorie_cechy).ToList<Formatki.s_produkty.Kategorie2Cechy>();

                            foreach (Formatki.s_produkty.Kategorie2Cechy kc in kategorie_cechy)
                            {
                                // Unlike group mappings, feature mappings have no zero check. Each
                                // one runs its own feature query through CheckCechaTw for this
                                // product.
                                if (CheckCechaTw(kc.km_Cecha, produkt.Wlasciwosci.Produkt, _s2sdbEntities, input.IdProgramu))
                                {
                                    long kat_sklep = kc.km_Kategoria;

                                    emoToolKit.Eksport.Interface.ProKat.ProKat addProductCategory = new emoToolKit.Eksport.Interface.ProKat.ProKat();
                                    addProductCategory.Produkt = 0;
                                    addProductCategory.Kategoria = kat_sklep;
                                    addProductCategory.KluczObcy = string.Format("Cecha:{0}", kc.km_Cecha);
                                    addProductCategory.Symbol = produkt.Wlasciwosci.p_PN;
                                    addProductCategory.Nazwa = GetCategoryShopName(kat_sklep.ToString(), lKatSklepowe);
                                    produkt.ProduktyWKategorii.Add(addProductCategory);
                                }
                            }
                        }

                        //kategoria domyślna jak produkt nie ma przypisanej żadnej kategorii
                        if (produkt.ProduktyWKategorii.Count == 0)
                        {
                            // The default category is used only when no other rule assigned one.
                            if (input.KategoriaDomyslna > 0)
                            {
                                // The fallback category has no level, tree or ERP key, only its
                                // id, name and the product symbol.
                                produkt.ProduktyWKategorii.Add(new emoToolKit.Eksport.Interface.ProKat.ProKat
                                {
                                    Kategoria = input.KategoriaDomyslna,
                                    KluczObcy = string.Empty,
                                    Symbol = produkt.Wlasciwosci.p_PN,
                                    Nazwa = GetCategoryShopName(input.KategoriaDomyslna.ToString(), lKatSklepowe)
                                });
                            }
                        }

                        // przypisanie pierwszej kategorii jako kategorię wyświetlaną przy produkcie
                        if (produkt.ProduktyWKategorii.Count > 0)
                        {
                            // The first category added becomes the one displayed with the product.
                            produkt.Wlasciwosci.KategoriaId = produkt.ProduktyWKategorii.FirstOrDefault().Kategoria.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        evLog.WriteEntry(string.Format("\r\n(Kategorie) Nie można pobrać wszystkich ustawień związanych z kategoriami dla produktu o TowarID: {0}; Nazwa: {1}; Błąd: {2}", produkt.Wlasciwosci.p_PN, produkt.Opis.p_Nazwa, ex.Message), System.Diagnostics.EventLogEntryType.Error);
                    }
                }

                // pobranie zdjęć
                if (!input.bezZdjec)
                {
                    // Images are fetched only on a Full update. A Slim update leaves
                    // ProduktyZdjecia as the record created it.
                    if (typAktualizacji == emoToolKit.Eksport.produkt.TypAktualizacji.Full)
                    {
                        try
                        {
                            System.Collections.Generic.List<Formatki.s_produkty.Zdjecia> zdjecia = new System.Collections.Generic.List<Formatki.s_produkty.Zdjecia>();

                            var query_zdjecia_produkty = string.Empty;

                            if (input.imgWybraneZdjecia)
                            {
                                // Selected-image mode takes precedence over the attribute-image
                                // modes. Its template also receives the shop setting id and the
                                // chosen marker.
                                query_zdjecia_produkty = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "zdjecia2"), produkt.Wlasciwosci.Produkt, input.IdUstawienia, input.wyborZnacznika);
                            }
                            else if (input.imgZdjeciaAtrybut &&
                                      !input.imgZdjeciaAtrybutTylkoJednoZdjecie &&
                                      input.exportAtrybutu &&
                                      produkt.Typ != emoToolKit.Eksport.Interface.Produkt.ProduktInput.TypProduktu.Wariant_kombinacja)
                            {
                                // zdjecia na podstawie symbolu rodzica, separatora oraz aktualnego symbolu produktu
                                string symbolPN = (produkt.Wlasciwosci.p_PN ?? string.Empty).Replace("'", "''");
                                // Single quotes are doubled because these values go into SQL
                                // string literals through the template.
                                string separatorSql = (input.separatorAtrybutu ?? string.Empty).Replace("'", "''");
                                string aktSymbolSql = (input.aktSymbolProduktu ?? string.Empty).Replace("'", "''");

                                // Only program ids 2 and 7 choose between two templates:
                                // "zdjecia4" when the current symbol contains "WAR_", else
                                // "zdjecia3". Every other program uses "zdjecia3".
                                if (input.IdProgramu == 2 ||
                                     input.IdProgramu == 7)
                                {
                                    if (input.aktSymbolProduktu.Contains("WAR_"))
                                    {
                                        query_zdjecia_produkty = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "zdjecia4"), symbolPN, separatorSql, aktSymbolSql, produkt.Wlasciwosci.Produkt, input.wyborZnacznika);
                                    }
                                    else
                                    {
                                        query_zdjecia_produkty = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "zdjecia3"), symbolPN, separatorSql, aktSymbolSql, produkt.Wlasciwosci.Produkt, input.wyborZnacznika);
                                    }
                                }
                                else
                                {
                                    query_zdjecia_produkty = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "zdjecia3"), symbolPN, separatorSql, aktSymbolSql, produkt.Wlasciwosci.Produkt, input.wyborZnacznika);
                                }
                            }
                            else
                            {
                                // The default template receives only the product id and the chosen
                                // marker.
                                query_zdjecia_produkty = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(input.IdProgramu, "zdjecia"), produkt.Wlasciwosci.Produkt, input.wyborZnacznika);
                            }

                            zdjecia = _s2sdbEntities.Database.SqlQuery<Formatki.s_produkty.Zdjecia>(query_zdjecia_produkty).ToList<Formatki.s_produkty.Zdjecia>();

                            // In single-image mode a combination variant keeps only its main
                            // images, or the first image if none is marked main.
                            if (!input.imgZdjeciaAtrybut &&
                                 input.imgZdjeciaAtrybutTylkoJednoZdjecie &&
                                 produkt.Typ == emoToolKit.Eksport.Interface.Produkt.ProduktInput.TypProduktu.Wariant_kombinacja)
                            {
                                System.Collections.Generic.List<Formatki.s_produkty.Zdjecia> zdjeciaTemp = new System.Collections.Generic.List<Formatki.s_produkty.Zdjecia>();

                                if (zdjecia.Count() > 0)
                                {
                                    if (zdjecia.Where(x => x.zd_Glowne).Count() > 0)
                                    {
                                        zdjeciaTemp = zdjecia.Where(x => x.zd_Glowne).ToList();
                                    }
                                    else
                                    {
                                        // The list is known to be non-empty here, so
                                        // FirstOrDefault returns a real image.
                                        zdjeciaTemp.Add(zdjecia.FirstOrDefault());
                                    }

                                    zdjecia = zdjeciaTemp;
                                }
                            }

                            // When no image is marked main, the first image exported becomes main.
                            // The flag is reset after each image.
                            bool glowne = zdjecia.Where(x => x.zd_Glowne).Count() <= 0;

                            foreach (Formatki.s_produkty.Zdjecia zdjecie in zdjecia)
                            {
                                try
                                {
                                    // Colour, font and font size come from appSettings. A missing
                                    // key gives null, ToString throws, and the per-image catch
                                    // logs it and skips that image.
                                    emoToolKit.Interfejsy.Obrazki.MakeImage imageProcess = new emoToolKit.Interfejsy.Obrazki.MakeImage
                                    {
                                        CzyPrzezroczyste = input.przezroczystosc,
                                        Przezroczystosc = input.przezroczystoscWartosc,
                                        FileLogo = input.imgImage,
                                        RozmiarLoga = input.imgRozmiarLoga,
                                        TekstImage = input.tekstImage,
                                        Kolor = System.Configuration.ConfigurationManager.AppSettings["Kolor"].ToString(),
                                        Font = System.Configuration.ConfigurationManager.AppSettings["Czcionka"].ToString(),
                                        FontSize = bralaVik.Helpers.IntHelper.ParseString(System.Configuration.ConfigurationManager.AppSettings["RozmiarCzcionki"].ToString())
                                    };

                                    if (!string.IsNullOrEmpty(zdjecie.NazwaZdjecia))
                                    {
                                        imageProcess.FileName = zdjecie.NazwaZdjecia;
                                    }

                                    bool bBrakUstawienZdjecia = false;

                                    // Make returns null when the image cannot be built. The else
                                    // branch below then logs imageProcess.ErrMsg and adds nothing.
                                    System.Drawing.Bitmap obrazek = imageProcess.Make(zdjecie.zd_Zdjecie, ref bBrakUstawienZdjecia);

                                    if (obrazek != null)
                                    {
                                        // This check depends on images already added to the
                                        // product in earlier iterations.
                                        bool zdjeciaJakoOpis = input.dzieleniePomiedzyPoleZdjecia && produkt.ProduktyZdjecia.Where(o => o.glowne == false).Count() > 0;
                                        // The MIME type comes from the decoder whose format id
                                        // matches the bitmap. With no match it falls back to
                                        // "image/jpeg".
                                        System.Drawing.Imaging.ImageCodecInfo imgDecoder = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders().ToList().Where(x => x.FormatID == obrazek.RawFormat.Guid).FirstOrDefault();

                                        // The && binds before the ||. An image is main when it is
                                        // the forced first one, or when it is marked main and no
                                        // non-main image has been added yet in splitting mode.
                                        // Example in splitting mode: a non-main image followed by
                                        // a marked-main one sends both as non-main.
                                        emoToolKit.Eksport.Interface.Obrazki.HTTP.zdjecie zdjecieHTTP = new emoToolKit.Eksport.Interface.Obrazki.HTTP.zdjecie
                                        {
                                            base64 = imageProcess.Base64,
                                            cechaVariantId = "0",
                                            glowne = glowne || zdjeciaJakoOpis == false && zdjecie.zd_Glowne,
                                            imgByte = zdjecie.zd_Zdjecie,
                                            ImgDir = string.Empty,
                                            KodKreskowy = emoToolKit.objekty.ean.IsValidEan(produkt.Wlasciwosci.p_kodkreskowy) ? produkt.Wlasciwosci.p_kodkreskowy : string.Empty,
                                            md5 = imageProcess.MD5_file,
                                            md5byte = imageProcess.MD5_file,
                                            Obrazek = obrazek,
                                            odebrane = new emoToolKit.Eksport.Interface.Obrazki.HTTP.output(),
                                            po_Height = obrazek.Height.ToString(),
                                            po_KluczObcy = zdjecie.zd_Id.ToString(),
                                            po_MIME = imgDecoder != null ? imgDecoder.MimeType : "image/jpeg",
                                            po_Nazwa = dr.Nazwa.TrimEnd('.') + ".jpg",
                                            po_Opis = string.Format("{0}_{1}", dr.Nazwa, zdjecie.zd_Id),
                                            po_Plik = string.Empty,
                                            po_Produkt = "0",
                                            po_Size = imageProcess.Size.ToString(),
                                            po_Widok = "1",
                                            po_Width = obrazek.Width.ToString(),
                                            po_Zrodlo = input.Source,
                                            variantId = "0",
                                            nazwaProduktu = dr.Nazwa.TrimEnd('.'),
                                            po_Symbol = dr.Symbol
                                        };

                                        // Each later main image overwrites this, so the default
                                        // image name is the last main image exported.
                                        if (zdjecieHTTP.glowne)
                                        {
                                            produkt.Wlasciwosci.DefaultImageName = zdjecieHTTP.po_Opis;
                                        }

                                        // Base64 content is kept only for web services that take
                                        // it.
                                        if (emoToolKit.Eksport.Interface.Obrazki.MetodyPomocnicze.CheckBase64(input.typWebserwisu))
                                        {
                                            // base64 was already set in the initializer. This step
                                            // keeps it, or clears it for services that do not take
                                            // it.
                                            zdjecieHTTP.base64 = imageProcess.Base64;
                                        }
                                        else
                                        {
                                            zdjecieHTTP.base64 = string.Empty;
                                        }

                                        produkt.ProduktyZdjecia.Add(zdjecieHTTP);
                                    }
                                    else
                                    {
                                        evLog.WriteEntry(string.Format("\r\n(Images) Nie można pobrać Image Id: {0} dla produktu : {1}; Błąd: {2}", zdjecie.zd_Id, produkt.Opis.p_Nazwa, imageProcess.ErrMsg), System.Diagnostics.EventLogEntryType.Error);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    evLog.WriteEntry(string.Format("\r\n(Images) Problem z obrazkiem IdObrazka:{0} do produktu {1}. BLAD: {2}", zdjecie.zd_Id, produkt.Opis.p_Nazwa, ex.Message), System.Diagnostics.EventLogEntryType.Error);
                                }

                                // After the first image, only images marked main can still be
                                // main.
                                glowne = false;
                            }

                            if (!input.bezZdjecZOpisuProduktu)
                            {
                                // Description pictures are exported after the database images and
                                // never as main. Their order follows the img tags in the
                                // description.
                                foreach (HtmlAgilityPack.HtmlAttribute img in wybraneAtrybuty)
                                {
                                    if (img.Value.Contains("imager/produkty/"))
                                    {
                                        #region imager

                                        // For imager paths, the last path segment is decoded as
                                        // base64 data. Invalid data throws, is caught by the outer
                                        // handler and stops the remaining description images.
                                        string imaFile = img.Value.Substring(img.Value.LastIndexOf('/') + 1);

                                        emoToolKit.Interfejsy.Obrazki.MakeImage imageProcess = new emoToolKit.Interfejsy.Obrazki.MakeImage
                                        {
                                            CzyPrzezroczyste = input.przezroczystosc,
                                            Przezroczystosc = input.przezroczystoscWartosc,
                                            FileLogo = input.imgImage,
                                            RozmiarLoga = input.imgRozmiarLoga,
                                            TekstImage = input.tekstImage,
                                            Kolor = System.Configuration.ConfigurationManager.AppSettings["Kolor"].ToString(),
                                            Font = System.Configuration.ConfigurationManager.AppSettings["Czcionka"].ToString(),
                                            FontSize = bralaVik.Helpers.IntHelper.ParseString(System.Configuration.ConfigurationManager.AppSettings["RozmiarCzcionki"].ToString())
                                        };

                                        // The decoded bytes and the raw base64 text are both kept
                                        // on the record. po_KluczObcy is the file's MD5, so the
                                        // same picture always gets the same key.
                                        byte[] imageByte = Convert.FromBase64String(imaFile);
                                        bool bBrakUstawienZdjecia = false;
                                        System.Drawing.Bitmap imageMake = imageProcess.Make(imageByte, ref bBrakUstawienZdjecia);
                                        // The MIME type comes from the data URI prefix:
                                        // "data:image/png;base64,..." gives "png". Remove throws
                                        // when ";base64," is absent.
                                        string mimeType = img.Value.Remove(img.Value.IndexOf(";base64,"));
                                        mimeType = mimeType.Replace("data:image/", string.Empty);

                                        emoToolKit.Eksport.Interface.Obrazki.HTTP.zdjecie zdjecieHttp = new emoToolKit.Eksport.Interface.Obrazki.HTTP.zdjecie
                                        {
                                            base64 = imaFile,
                                            cechaVariantId = "0",
                                            glowne = false,
                                            imgByte = imageByte,
                                            ImgDir = string.Empty,
                                            KodKreskowy = emoToolKit.objekty.ean.IsValidEan(produkt.Wlasciwosci.p_kodkreskowy) ? produkt.Wlasciwosci.p_kodkreskowy : string.Empty,
                                            md5 = imageProcess.MD5_file,
                                            md5byte = imageProcess.MD5_file,
                                            Obrazek = imageMake,
                                            odebrane = new emoToolKit.Eksport.Interface.Obrazki.HTTP.output(),
                                            po_Height = imageMake.Height.ToString(),
                                            po_KluczObcy = imageProcess.MD5_file.ToString(),
                                            po_MIME = !string.IsNullOrWhiteSpace(mimeType) ? mimeType : "image/jpeg",
                                            po_Nazwa = dr.Nazwa.TrimEnd('.') + ".jpg",
                                            po_Opis = string.Empty,
                                            po_Plik = string.Empty,
                                            po_Produkt = "0",
                                            po_Size = imageProcess.Size.ToString(),
                                            po_Widok = "1",
                                            po_Width = imageMake.Width.ToString(),
                                            po_Zrodlo = input.Source,
                                            variantId = "0",
                                            nazwaProduktu = dr.Nazwa.TrimEnd('.'),
                                            po_Symbol = dr.Symbol
                                        };

                                        produkt.ProduktyZdjecia.Add(zdjecieHttp);

                                        #endregion
                                    }
                                    else if (img.Value.Contains("iai_photos/") || img.Value.Contains("upload/files"))
                                    {
                                        #region photos

                                        // FileName is the picture URL, and GetByteHTTP downloads
                                        // it on the next line.
                                        emoToolKit.Interfejsy.Obrazki.MakeImage imageProcess = new emoToolKit.Interfejsy.Obrazki.MakeImage
                                        {
                                            CzyPrzezroczyste = input.przezroczystosc,
                                            Przezroczystosc = input.przezroczystoscWartosc,
                                            FileLogo = input.imgImage,
                                            RozmiarLoga = input.imgRozmiarLoga,
                                            TekstImage = input.tekstImage,
                                            Kolor = System.Configuration.ConfigurationManager.AppSettings["Kolor"].ToString(),
                                            Font = System.Configuration.ConfigurationManager.AppSettings["Czcionka"].ToString(),
                                            FontSize = bralaVik.Helpers.IntHelper.ParseString(System.Configuration.ConfigurationManager.AppSettings["RozmiarCzcionki"].ToString()),
                                            FileName = img.Value
                                        };

                                        // Pictures that return no bytes are skipped silently.
                                        byte[] imageByte = emoToolKit.objekty.a2c_zdjecia.GetByteHTTP(img.Value);

                                        if (imageByte != null)
                                        {
                                            bool bBrakUstawienZdjecia = false;
                                            // If Make returns null, the decoder lookup on the next
                                            // line throws. The outer catch then ends the remaining
                                            // description images for this product.
                                            System.Drawing.Bitmap obrazek = imageProcess.Make(imageByte, ref bBrakUstawienZdjecia);

                                            System.Drawing.Imaging.ImageCodecInfo imgDecoder = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders().ToList().Where(x => x.FormatID == obrazek.RawFormat.Guid).FirstOrDefault();

                                            emoToolKit.Eksport.Interface.Obrazki.HTTP.zdjecie zdjecieHttp = new emoToolKit.Eksport.Interface.Obrazki.HTTP.zdjecie
                                            {
                                                base64 = Convert.ToBase64String(imageByte),
                                                cechaVariantId = "0",
                                                glowne = false,
                                                imgByte = imageByte,
                                                ImgDir = string.Empty,
                                                KodKreskowy = emoToolKit.objekty.ean.IsValidEan(produkt.Wlasciwosci.p_kodkreskowy) ? produkt.Wlasciwosci.p_kodkreskowy : string.Empty,
                                                md5 = imageProcess.MD5_file,
                                                md5byte = imageProcess.MD5_file,
                                                Obrazek = obrazek,
                                                odebrane = new emoToolKit.Eksport.Interface.Obrazki.HTTP.output(),
                                                po_Height = obrazek.Height.ToString(),
                                                po_KluczObcy = imageProcess.MD5_file.ToString(),
                                                po_MIME = imgDecoder != null ? imgDecoder.MimeType : "image/jpeg",
                                                po_Nazwa = dr.Nazwa.TrimEnd('.') + ".jpg",
                                                po_Opis = string.Format("{0}_{1}", dr.Nazwa, imageProcess.MD5_file),
                                                po_Plik = string.Empty,
                                                po_Produkt = "0",
                                                po_Size = imageProcess.Size.ToString(),
                                                po_Widok = "1",
                                                po_Width = obrazek.Width.ToString(),
                                                po_Zrodlo = input.Source,
                                                variantId = "0",
                                                nazwaProduktu = dr.Nazwa.TrimEnd('.'),
                                                po_Symbol = dr.Symbol
                                            };

                                            // Downloaded pictures send their base64 whatever the
                                            // web service type. This differs from database images,
                                            // where the base64 is cleared for services that do not
                                            // take it.
                                            produkt.ProduktyZdjecia.Add(zdjecieHttp);
                                        }

                                        #endregion
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure here keeps the images added so far and logs the product.
                            evLog.WriteEntry(string.Format("\r\n(Images) Problem z ogólnie pobraniem zdjęć z produktu {0}; Nazwa: {1}. BLAD: {2}", produkt.Wlasciwosci.p_PN, produkt.Opis.p_Nazwa, ex.Message), System.Diagnostics.EventLogEntryType.Error);
                        }
                    }
                }
            }

            // The record is returned even when the kit, category or image steps failed and were
            // only logged. The caller cannot tell those partial results from complete ones.
            return produkt;
        }
    }
}
