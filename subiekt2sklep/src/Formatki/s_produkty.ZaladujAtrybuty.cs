/*
 * Reads product attributes from the source database and writes them into the shop table
 * atrybuty_produkty of a second database for the shop IdUstawienia. It runs at most once per
 * calendar day, unless processing is forced or a wipe of the shop's rows is requested. Warehouse
 * mode groups stock rows per warehouse and symbol. Field-export mode only formats its query text.
 * The default mode splits feature strings into name/value pairs. Afterwards it can bulk-delete the
 * shop's rows, record the processing date, and then insert new rows or fill up to five attribute
 * slots per product. Any exception is caught, kept in errMsg and logged.
 */
using bralaVik.Rejestry.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;
using lormeVan.Get.Query;
using subiekt2sklep.model;
using System.Transactions;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        public void ZaladujAtrybuty()
        {
            // Cleared first so a message left by an earlier failed run is not reported after a
            // successful one.
            errMsg = string.Empty;
            jakieMagazyny = uProdukty.Stan;
            var dataPrzetwarzania = uProdukty.DataPrzetwarzaniaAtrybutow;
            // With no stored date this default never equals today. If parsing fails, TryParse sets
            // the value to DateTime.MinValue, which also differs from today, so processing runs in
            // both cases.
            var tDataPrzetwarzania = new DateTime(2000, 1, 1);
            if (dataPrzetwarzania != string.Empty)
            {
                DateTime.TryParse(dataPrzetwarzania, out tDataPrzetwarzania);
            }
            try
            {
                var usunAtrybuty = uProdukty.UsunAtrybutyBaza;
                // Dates are compared as short-date strings in the current culture. If the stored
                // value equals today's string, the work is skipped unless the force flag or the
                // delete flag is set.
                if ((tDataPrzetwarzania.ToShortDateString() != DateTime.Now.ToShortDateString()
                    || wymusPrzetwarzanieAtrybutow) || usunAtrybuty)
                {

                    var lista = new List<xAtrybut>();
                    var sqlQuery = string.Empty;
                    var _zn = lormeVan.Get.Fabryka.GetProdukt(IdProgramu);
                    // This marker is formatted into the two string.Format query templates below as
                    // placeholder {1}.
                    var znacznikCechy = _zn.getZnacznik(uProdukty.WyborZnacznika.ToString());
                    using (var db = new ralrotro(ConnStr))
                    {
                        // All reads from the source database run at ReadUncommitted isolation, so
                        // they may see uncommitted data rather than wait on other writers' locks.
                        using (var ts = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                        {
                            IsolationLevel = IsolationLevel.ReadUncommitted,
                        }))
                        {
                            if (atrybutMagazyn)
                            {
                                sqlQuery = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "subiekt2sklep.Formatki.s_produkty..ZaladujAtrybuty.sql_atrybuty_magazyn");
                                // The query text comes from configuration, and the value 1 is
                                // passed as its single positional parameter.
                                var dbQuery = db.Database.SqlQuery<WarratyWarehouse>(sqlQuery, 1).ToList();
                                // Rows are grouped by warehouse id and symbol and their quantities
                                // summed. For example, two rows with the same STOCId and Symbol
                                // and Ilosc 3 and 2 become one entry with Ilosc 5. STOCId serves
                                // as both Subiekt and IdWarehouse, and Symbol as both Atrybut and
                                // Wartosc.
                                lista.AddRange(dbQuery.GroupBy(_ => new { _.STOCId, _.Symbol }).Select(_ => new xAtrybut { Atrybut = _.Key.Symbol, Aktywny = 1, Ilosc = _.Sum(x => x.Ilosc), IdWarehouse = _.Key.STOCId, Subiekt = _.Key.STOCId, Typ = (int)eTypAtrybutu.Magazyn, Wartosc = _.Key.Symbol, Widmagazyn = 1 }));

                            }
                            else if (exportAtrybutuPole)
                            {
                                // IdUstawienia fills {0} and the marker fills {1}. No query is
                                // executed in this branch, so lista stays empty.
                                sqlQuery = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "subiekt2sklep.Formatki.s_produkty..ZaladujAtrybuty.sql_atrybuty_pole"), this.IdUstawienia, znacznikCechy);
                                evLog.WriteEntry("sql_atrybuty_pole", EventLogEntryType.Error);
                            }
                            else
                            {
                                // Same {0}/{1} formatting, using the configuration key
                                // rozmiarySzybkoWatek.
                                sqlQuery = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "rozmiarySzybkoWatek"), this.IdUstawienia, znacznikCechy);

                                foreach (var a in db.Database.SqlQuery<Atrybuty>(sqlQuery).ToList())
                                {
                                    if (a.Cecha.Contains(":"))
                                    {
                                        var _subiekt = a.cht_IdTowar;
                                        var _cechySubiekt = a.Cecha.Split(':');
                                        // Exactly one colon is accepted, so "Kolor: Czerwony"
                                        // gives Atrybut "Kolor" and Wartosc "Czerwony", while
                                        // "a:b:c" is skipped. A pair already listed for the same
                                        // product is not added twice. The check scans the whole
                                        // list each time.
                                        if (_cechySubiekt.Length == 2 && lista.Where(_ => _.Subiekt == _subiekt && _.Atrybut == _cechySubiekt[0].Trim() && _.Wartosc == _cechySubiekt[1].Trim()).Count() == 0)
                                        {
                                            var atr = new xAtrybut();
                                            atr.Subiekt = _subiekt;
                                            atr.Atrybut = _cechySubiekt[0].Trim();
                                            atr.Wartosc = _cechySubiekt[1].Trim();
                                            lista.Add(atr);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Writes go through a second connection string, outside the read transaction
                    // scope above.
                    using (var db = new ralrotro(ConnStrEmo))
                    {
                        // The delete flag is saved as false before the delete runs, so the flag
                        // alone will not cause the delete to be repeated on a later call.
                        if (usunAtrybuty)
                        {
                            uProdukty.UsunAtrybutyBaza = false;
                            uProdukty.Save();
                            var result1 = db.atrybuty_produkty.Where(_ => _.atrw_Sklep == this.IdUstawienia);
                            // BulkDelete removes every row of this shop in one operation, without
                            // loading the rows as entities.
                            db.BulkDelete(result1);
                        }
                        wymusPrzetwarzanieAtrybutow = false;
                        // Once the date is saved and the force flag cleared, a later call on the
                        // same day does nothing unless the delete flag is set again.
                        uProdukty.DataPrzetwarzaniaAtrybutow = DateTime.Now.ToShortDateString();
                        uProdukty.Save();
                        if (atrybutMagazyn)
                        {
                            // Because lista is in memory, this join runs in LINQ to Objects
                            // against the shop's rows. Only combinations of product, symbol and
                            // value that have no existing row are kept. Rows already present are
                            // not touched, so their stored quantity stays as it was.
                            var result2 = lista.GroupJoin(db.atrybuty_produkty.Where(_ => _.atrw_Sklep == this.IdUstawienia),
                           _ => new { _.Subiekt, _.Atrybut, _.Wartosc },
                           _ => new { Subiekt = (int)_.atrw_Subiekt, Atrybut = _.atrw_Atrybut, Wartosc = _.atrw_Wartosc },
                           (a, b) => new { a, b }).Where(o => o.b.Count() == 0).Select(_ => new atrybuty_produkty
                           {
                               atrw_Atrybut = _.a.Atrybut,
                               atrw_Subiekt = _.a.Subiekt,
                               atrw_Wartosc = _.a.Wartosc,
                               atrw_Sklep = this.IdUstawienia,
                               atrw_Aktywny = true,
                               atrw_Ilosc = _.a.Ilosc,
                               atrw_IdWarehouse = _.a.IdWarehouse,
                               atrw_Typ = _.a.Typ,
                               atrw_WidMagazyn = _.a.Widmagazyn == 1,
                           }).ToList();

                            db.BulkInsert(result2);
                        }
                        else
                        {
                            // In field-export mode lista is empty and nothing is written, apart
                            // from the optional delete and the saved date.
                            if (!exportAtrybutuPole)
                            {
                                // Products are processed in ascending id order. The count per
                                // product is computed here but never read later.
                                var listaAtrybutow = lista.GroupBy(_ => _.Subiekt)
                            .OrderBy(_ => _.Key)
                            .Select(_ => new { Id = _.Key, Ilosc = _.Count() }).ToList();
                                var dodajAtrybuty = new List<atrybuty_produkty>();
                                var zapiszAtrybuty = new List<atrybuty_produkty>();
                                // All of the shop's rows are loaded once, and entities changed
                                // from this list are sent later with BulkUpdate.
                                var cechy = db.atrybuty_produkty.AsQueryable().Where(_ => _.atrw_Sklep == this.IdUstawienia).ToList();
                                foreach (var l in listaAtrybutow)
                                {
                                    // i is the slot index: values 0 to 4 map to attribute pairs 1
                                    // to 5.
                                    var i = 0;
                                    //Poszukaj czy dany towar w danym sklepie ma już cechę.
                                    var zapiszCechy = cechy.Where(_ => _.atrw_Subiekt == l.Id).FirstOrDefault();
                                    //jeśli cecha nie istnieje
                                    if (zapiszCechy == null)
                                    {
                                        var rekord = new atrybuty_produkty()
                                        {
                                            atrw_Sklep = this.IdUstawienia,
                                            atrw_Subiekt = l.Id
                                        };
                                        foreach (var grupujCechy in lista.Where(_ => (_.Subiekt == l.Id)).ToList())
                                        {
                                            // Pairs fill slots in list order. A product with three
                                            // pairs sets Atrybut, Atrybut2 and Atrybut3. A sixth
                                            // or later pair matches no case and is dropped.
                                            switch (i)
                                            {
                                                case 0:
                                                    rekord.atrw_Atrybut = grupujCechy.Atrybut;
                                                    rekord.atrw_Wartosc = grupujCechy.Wartosc;
                                                    break;

                                                case 1:
                                                    rekord.atrw_Atrybut2 = grupujCechy.Atrybut;
                                                    rekord.atrw_Wartosc2 = grupujCechy.Wartosc;
                                                    break;

                                                case 2:
                                                    rekord.atrw_Atrybut3 = grupujCechy.Atrybut;
                                                    rekord.atrw_Wartosc3 = grupujCechy.Wartosc;
                                                    break;

                                                case 3:
                                                    rekord.atrw_Atrybut4 = grupujCechy.Atrybut;
                                                    rekord.atrw_Wartosc4 = grupujCechy.Wartosc;
                                                    break;

                                                case 4:
                                                    rekord.atrw_Atrybut5 = grupujCechy.Atrybut;
                                                    rekord.atrw_Wartosc5 = grupujCechy.Wartosc;
                                                    break;
                                            }
                                            i++;
                                        }
                                        dodajAtrybuty.Add(rekord);
                                    }
                                    else
                                    {
                                        // The same lookup as above, so rec is the row already
                                        // found. Slots beyond the new pair count keep their old
                                        // values: a row that had four pairs and now gets two keeps
                                        // slots 3 and 4 unchanged.
                                        var rec = cechy.Where(_ => _.atrw_Subiekt == l.Id).FirstOrDefault();
                                        if (rec != null)
                                        {
                                            foreach (var grupujCechy in lista.Where(_ => (_.Subiekt == l.Id)).ToList())
                                            {
                                                switch (i)
                                                {
                                                    case 0:
                                                        rec.atrw_Atrybut = grupujCechy.Atrybut;
                                                        rec.atrw_Wartosc = grupujCechy.Wartosc;
                                                        break;

                                                    case 1:
                                                        rec.atrw_Atrybut2 = grupujCechy.Atrybut;
                                                        rec.atrw_Wartosc2 = grupujCechy.Wartosc;
                                                        break;

                                                    case 2:
                                                        rec.atrw_Atrybut3 = grupujCechy.Atrybut;
                                                        rec.atrw_Wartosc3 = grupujCechy.Wartosc;
                                                        break;

                                                    case 3:
                                                        rec.atrw_Atrybut4 = grupujCechy.Atrybut;
                                                        rec.atrw_Wartosc4 = grupujCechy.Wartosc;
                                                        break;

                                                    case 4:
                                                        rec.atrw_Atrybut5 = grupujCechy.Atrybut;
                                                        rec.atrw_Wartosc5 = grupujCechy.Wartosc;
                                                        break;
                                                }
                                                i++;
                                            }
                                            zapiszAtrybuty.Add(rec);
                                        }
                                    }
                                }
                                // Updates are sent before inserts, and each bulk call is skipped
                                // when its list is empty.
                                if (zapiszAtrybuty.Count > 0)
                                {
                                    db.BulkUpdate(zapiszAtrybuty);
                                }
                                if (dodajAtrybuty.Count > 0)
                                {
                                    db.BulkInsert(dodajAtrybuty);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown. Callers learn of the failure only through errMsg
                // and the event log.
                errMsg = ex.Message;
                if (this.evLog != null)
                {
                    // The entry is written only when an event log is set. The message carries the
                    // exception text under the export-error prefix.
                    this.evLog.WriteEntry("Błąd eksportu atrybutów: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }
    }
}
