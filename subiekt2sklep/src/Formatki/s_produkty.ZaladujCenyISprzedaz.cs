/*
 * Loads purchase costs, promotions and sales history for the product form into its list fields. It
 * also checks product sets and deletes per-shop data. Each loader opens a `ralrotro` context and a
 * ReadUncommitted `TransactionScope`. It then runs SQL text fetched from `ConfigurationManager` by
 * program id and key, and stores the materialized rows in a field such as `lCenaZakupu` or
 * `lSprzedano`. Exceptions are logged rather than rethrown, so a failure before an assignment
 * leaves that field as it was. `ZaladujCenySprzedazy` reads `lStany` and `lProdukty`, so when
 * batch cost is enabled those lists must already be filled.
 */
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using bralaVik.Rejestry.Helpers;
using subiekt2sklep.Formatki.Subiekt;
using System.Diagnostics;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Docking;
using HtmlAgilityPack;
using System.Linq;
using System.Data.Entity.SqlServer;
using System.Data;
using System.Transactions;
using lormeVan.Get;
using lormeVan.Get.Query;
using System.Data.Entity.Migrations;
using subiekt2sklep.model;
using bralaVik.Helpers;
using lormeVan.Get.Produkty;
using lormeVan.Get.Ustawienia;
using emoToolKit.objekty;
using bralaVik.Rejestry;
using Z.EntityFramework.Extensions;
using emoToolKit;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Returns a `Zestaw` whose `Check` starts true. When `bezZestawu` is set, no query runs
        /// and that passing result comes back unchanged. Otherwise every row returned by the
        /// settings check sets `Check` false and appends a message built from columns 0 and 1 to
        /// `Komunikat`.
        /// </summary>
        private Zestaw SprawdzZestawy()
        {
            Zestaw Cz = new Zestaw();
            Cz.Check = true;
            if (!bezZestawu)
            {
                using (SqlConnection mcon = new SqlConnection(ConnStr))
                {
                    IUstawienia cust = Fabryka.GetUstawienia(IdProgramu, ConnStr, ConnStrEmo);
                    cust.IdUstawienia = IdUstawienia;
                    cust.Conn = mcon;
                    // The marker passed to the check comes from the product object for this
                    // program, chosen by the form's `WyborZnacznika` setting.
                    string Zn = Fabryka.GetProdukt(IdProgramu).getZnacznik(uProdukty.WyborZnacznika.ToString());
                    using (System.Data.DataTable dt = cust.SprawdzZestawy(Zn))
                    {
                        // Rows are only read when the settings object reports no error. If it
                        // reports an error, the message is logged and `Check` stays true, so the
                        // caller sees a pass.
                        if (string.IsNullOrEmpty(cust.ErrMsg))
                        {
                            foreach (DataRow row in dt.Rows)
                            {
                                Cz.Check = false;
                                Cz.Komunikat += string.Format(emoToolKit.Objects.Txt.Strings.ErrSubiektWeWsylajaListyProduktowZKtorychNieWyslanoMozePrzyczynicSieDoTegoKodywKoszyku, row[0].ToString(), row[1].ToString());
                            }
                        }
                        else
                        {
                            emoToolKit.objekty.EventLog el = new emoToolKit.objekty.EventLog(ConnStrEmo) { Source = emoToolKit.Engines.SharedEngine.TxtEngine.cProgramName };
                            el.WriteEntry(emoToolKit.Objects.Txt.Strings.ErrbladPodczasSprawdzaniaOdpowiedzi + cust.ErrMsg, EventLogEntryType.Error);
                        }
                    }
                    cust = null;
                    mcon.Close();
                }
            }
            return Cz;
        }

        /// <summary>
        /// Replaces `lNowePromo` with the rows of the configured `NowePromo` query. The value 1 is
        /// passed as the query's single parameter.
        /// </summary>
        public void ZaladujNowePromo()
        {
            try
            {
                using (subiekt2sklep.model.ralrotro db = new subiekt2sklep.model.ralrotro(ConnStr))
                {
                    // ReadUncommitted lets this read proceed without waiting on locks held by
                    // other transactions, at the price of possibly seeing uncommitted rows.
                    using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                    {
                        string query = ConfigurationManager.GetWartosc(IdProgramu, "NowePromo");
                        lNowePromo = db.Database.SqlQuery<NowaPromocja>(query, 1).ToList();
                    }
                }
            }
            catch(Exception ex)
            {
                emoToolKit.objekty.EventLog el = new emoToolKit.objekty.EventLog(ConnStrEmo) { Source = emoToolKit.Engines.SharedEngine.TxtEngine.cProgramName };
                el.WriteEntry(emoToolKit.Objects.Txt.Strings.ErrbladPodczasSprawdzaniaOdpowiedzi + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Refreshes `lCenaZakupu` from the configured `CenaZakupu` query. When batch cost is
        /// enabled, it then overwrites each product's purchase price with the price from the
        /// matching stock entry.
        /// </summary>
        public void ZaladujCenySprzedazy()
        {
            try
            {
                {
                    using (subiekt2sklep.model.ralrotro db = new subiekt2sklep.model.ralrotro(ConnStr))
                    {
                        using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                        {
                            // Programs 2 and 7 skip the purchase price query; for them only the
                            // batch cost below applies.
                            if (this.IdProgramu != 2 && this.IdProgramu != 7)
                            {
                                string query = ConfigurationManager.GetWartosc(this.IdProgramu, "CenaZakupu");
                                lCenaZakupu = db.Database.SqlQuery<CenaZakupu>(query, 1).ToList();
                            }

                            // The batch-cost step runs for every program, including 2 and 7, and
                            // uses only the in-memory `lStany` and `lProdukty` lists, not the
                            // database.
                            if (this.uProdukty.IncludeKosztZPartii)
                            {
                                // Symbols are compared ignoring case, and the first stock entry
                                // per symbol wins. For example, entries "ab1" at 10 and "AB1" at
                                // 12 leave 10 in the lookup.
                                var stanyLookup = new Dictionary<string, decimal?>(StringComparer.OrdinalIgnoreCase);
                                foreach (var stan in this.lStany.Where(s => !string.IsNullOrWhiteSpace(s.Symbol)))
                                {
                                    if (!string.IsNullOrWhiteSpace(stan.Symbol) && !stanyLookup.ContainsKey(stan.Symbol))
                                    {
                                        stanyLookup[stan.Symbol] = stan.CenaZakupu;
                                    }
                                }

                                foreach (var produkt in this.lProdukty)
                                {
                                    decimal? priceCol;
                                    // Products that are null, have a blank symbol, or have no
                                    // matching stock entry keep their current price. A match whose
                                    // stock price is null does set the product's price to null.
                                    if (produkt != null && !string.IsNullOrWhiteSpace(produkt.Symbol) && stanyLookup.TryGetValue(produkt.Symbol, out priceCol))
                                    {
                                        produkt.CenaZakupu = priceCol; //wg wybranej metody liczenia ustawienia koszt produktów z Partii
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                emoToolKit.objekty.EventLog el = new emoToolKit.objekty.EventLog(ConnStrEmo) { Source = emoToolKit.Engines.SharedEngine.TxtEngine.cProgramName };
                el.WriteEntry(emoToolKit.Objects.Txt.Strings.ErrbladPodczasSprawdzaniaOdpowiedzi + ex.Message, EventLogEntryType.Error);
            }
            finally { }
        }

        /// <summary>
        /// Refreshes `lSredniaCena` from the configured `UsrednionaCenaZakupu` query. For programs
        /// 2 and 7 nothing runs and the list is left untouched.
        /// </summary>
        public void ZaladujUsrednionaCeneZakupu()
        {
            try
            {
                if (this.IdProgramu != 2 && this.IdProgramu != 7)
                {
                    using (subiekt2sklep.model.ralrotro db = new subiekt2sklep.model.ralrotro(ConnStr))
                    {
                        using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                        {
                            // The configured SQL is a format template, and `uProdukty.Stan` fills
                            // its `{0}` slot before the query runs.
                            string query = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "UsrednionaCenaZakupu"), uProdukty.Stan);
                            lSredniaCena = db.Database.SqlQuery<SredniaCena>(query, 1).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                emoToolKit.objekty.EventLog el = new emoToolKit.objekty.EventLog(ConnStrEmo) { Source = emoToolKit.Engines.SharedEngine.TxtEngine.cProgramName };
                el.WriteEntry(emoToolKit.Objects.Txt.Strings.ErrbladPodczasSprawdzaniaOdpowiedzi + ex.Message, EventLogEntryType.Error);
            }
            finally { }
        }

        /// <summary>
        /// Fills `lSprzedano` and `lSprzedano60Days` from the same `Sprzedano` template. The second
        /// query differs only in having `ToDateTime()` replaced by `DateTime.Today`.
        /// </summary>
        public void ZaladujSprzedano()
        {
            try
            {
                using (subiekt2sklep.model.ralrotro db = new subiekt2sklep.model.ralrotro(ConnStr))
                {
                    using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                    {
                        string query = ConfigurationManager.GetWartosc(this.IdProgramu, "Sprzedano");
                        // Every occurrence of the text "Symbol" in the template, including inside
                        // longer words, becomes the current symbol column name.
                        if (aktSymbolProduktu != "Symbol")
                        {
                            query = query.Replace("Symbol", aktSymbolProduktu);
                        }

                        // The `{{where}}` placeholder is blanked when there are no SKUs, so the
                        // query runs unfiltered.
                        string qr2 = query.Replace("{{where}}", " ");
                        // Single quotes inside SKUs are doubled before the list is inlined into
                        // the SQL. For example, SKUs A1 and O'B on column X give " AND X IN
                        // ('A1','O''B')". A null SKU is left null, and `Join` renders it as ''.
                        if (SKUs.Count > 0)
                            qr2 = query.Replace("{{where}}", string.Format(" AND {0} IN ('{1}')", aktSymbolProduktu, string.Join("','", SKUs.Select(x => x == null ? x : x.Replace("'", "''")))));

                        lSprzedano = db.Database.SqlQuery<Sprzedano>(qr2, 1).ToList();
                        // The replacement is applied to `query`, which still holds `{{where}}`, so
                        // the filter is substituted again below for the second query.
                        query = query.Replace("ToDateTime()", "DateTime.Today");

                        if (SKUs.Count > 0)
                            qr2 = query.Replace("{{where}}", string.Format(" AND {0} IN ('{1}')", aktSymbolProduktu, string.Join("','", SKUs.Select(x => x == null ? x : x.Replace("'", "''")))));
                        else
                            qr2 = query.Replace("{{where}}", " ");

                        lSprzedano60Days = db.Database.SqlQuery<Sprzedano>(qr2, 1).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                emoToolKit.objekty.EventLog el = new emoToolKit.objekty.EventLog(ConnStrEmo) { Source = emoToolKit.Engines.SharedEngine.TxtEngine.cProgramName };
                el.WriteEntry(emoToolKit.Objects.Txt.Strings.ErrbladPodczasSprawdzaniaOdpowiedzi + ex.Message, EventLogEntryType.Error);
            }
            finally { }
        }

        /// <summary>
        /// Deletes this shop's rows, matched on `IdUstawienia`, from the database behind
        /// `ConnStrEmo`. `KasujInfoOsklepie` removes `producent` and `produkty_sklep` rows,
        /// `RemoveCache` removes `CacheShops` rows, and any other value does nothing.
        /// </summary>
        public void KasujSklep(WhatRemove what)
        {
            try
            {
                using (subiekt2sklep.model.ralrotro entity = new subiekt2sklep.model.ralrotro(ConnStrEmo))
                {
                    // A `CommandTimeout` of 0 makes commands wait without limit, since bulk
                    // deletes over a whole shop can run long.
                    entity.Database.CommandTimeout = 0;
                    if (what == WhatRemove.KasujInfoOsklepie)
                    {
                        var pDelete = entity.producent.Where(p => p.producent_Sklep == this.IdUstawienia);
                        var pDelete2 = entity.produkty_sklep.Where(p => p.psk_Sklep == this.IdUstawienia);
                        // `BulkDelete` from `Z.EntityFramework.Extensions` deletes the rows
                        // matched by the query without loading them into the context.
                        entity.BulkDelete(pDelete);
                        entity.BulkDelete(pDelete2);
                    }
                    else if (what == WhatRemove.RemoveCache)
                    {
                        var pDelete = entity.CacheShops.Where(p => p.Settings == this.IdUstawienia);
                        entity.BulkDelete(pDelete);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only recorded when `evLog` is set; otherwise the exception is
                // swallowed with no trace.
                if (this.evLog != null) 
                    this.evLog.WriteEntry("Wystąpił błąd: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }
    }

}
