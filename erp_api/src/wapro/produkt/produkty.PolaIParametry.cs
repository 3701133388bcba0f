/*
 * Reads and updates product records through LINQ to SQL data contexts. Each method opens its own
 * WaproDataContext on the class's shared conn and assigns trans to it, so every read and write
 * runs inside whatever transaction the caller holds. SetPole and UkryjRozmiary8s first work on
 * ARTYKUL8s and, when that attempt throws, repeat the same work on ARTYKULs. The lookup methods
 * return -1 instead of throwing. SetPole and SetParametr report failure through their bool result,
 * and SetParametr also stores the message in ErrMsg.
 */
using subiekt_api.pro;
using System;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Linq;

namespace erp_api.wapro.produkt
{
    public partial class produkty : Produkt
    {
        /// <summary>
        /// ustawienie podanego pola na wskazaną wartość w tabeli ARTYKUL
        /// </summary>
        /// <param name="_magazynID">id magazynu ze sklepu</param>
        /// <param name="_magazynEmo">id magazynu na stronie cyreren</param>
        /// <param name="pole">pole do zmiany</param>
        /// <param name="wartosc">wartosć do wstawienia</param>
        /// <param name="NumerNaMagazynieGlownym">numer produktu na magazynie głównym ( 316 )</param>
        public bool SetPole(int _magazynID, int _magazynEmo, string pole, string wartosc, int NumerNaMagazynieGlownym)
        {
            // ok is overwritten on every path below, so its starting value never reaches the
            // caller.
            var ok = true;
            try
            {
                using (WaproDataContext dc = new WaproDataContext(conn))
                {
                    dc.Transaction = trans;
                    // Turns off ANSI_WARNINGS on this connection so SQL Server truncates a value
                    // longer than the POLE column instead of raising an error. It is switched back
                    // on when this pass ends, whether or not SubmitChanges succeeds.
                    dc.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    // Because && binds tighter than ||, a row qualifies when ID_ARTYKULU_PROD
                    // equals NumerNaMagazynieGlownym and either it matches Tw_id in warehouse
                    // _magazynID, or it sits in warehouse _magazynEmo.
                    foreach (var artykul in (from p in dc.ARTYKUL8s where (p.ID_ARTYKULU_PROD == this.Tw_id && p.ID_MAGAZYNU == _magazynID || p.ID_MAGAZYNU == _magazynEmo) && p.ID_ARTYKULU_PROD == NumerNaMagazynieGlownym select p))
                    {
                        // Matching is case-insensitive, so "POLE3" and "Pole3" both set POLE3. Any
                        // other name matches no case, so the row is left untouched and the method
                        // still reports success.
                        switch (pole.ToLower())
                        {
                            case "pole1":
                                artykul.POLE1 = wartosc;
                                break;
                            case "pole2":
                                artykul.POLE2 = wartosc;
                                break;
                            case "pole3":
                                artykul.POLE3 = wartosc;
                                break;
                            case "pole4":
                                artykul.POLE4 = wartosc;
                                break;
                            case "pole5":
                                artykul.POLE5 = wartosc;
                                break;
                            case "pole6":
                                artykul.POLE6 = wartosc;
                                break;
                            case "pole7":
                                artykul.POLE7 = wartosc;
                                break;
                            case "pole8":
                                artykul.POLE8 = wartosc;
                                break;
                            case "pole9":
                                artykul.POLE9 = wartosc;
                                break;
                            case "pole10":
                                artykul.POLE10 = wartosc;
                                break;
                        }
                    }
                    // One SubmitChanges writes every modified row together. If no row matched,
                    // nothing is written and the result is still true.
                    dc.SubmitChanges();
                    ok = true;
                    }
                    finally
                    {
                        dc.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the ARTYKUL8s pass, whatever its cause, leads to the ARTYKULs
                // retry below instead of returning.
                ok = false;
            }
            if (!ok)
            {
                ok = true;
                try
                {
                    // The retry uses a fresh context and never changes ANSI_WARNINGS, so a value
                    // longer than the column raises an error here and the method returns false.
                    using (WaproDataContext dc = new WaproDataContext(conn))
                    {
                        dc.Transaction = trans;
                        foreach (var artykul in (from p in dc.ARTYKULs where (p.ID_ARTYKULU_PROD == this.Tw_id && p.ID_MAGAZYNU == _magazynID || p.ID_MAGAZYNU == _magazynEmo) && p.ID_ARTYKULU_PROD == NumerNaMagazynieGlownym select p))
                        {
                            switch (pole.ToLower())
                            {
                                case "pole1":
                                    artykul.POLE1 = wartosc;
                                    break;
                                case "pole2":
                                    artykul.POLE2 = wartosc;
                                    break;
                                case "pole3":
                                    artykul.POLE3 = wartosc;
                                    break;
                                case "pole4":
                                    artykul.POLE4 = wartosc;
                                    break;
                                case "pole5":
                                    artykul.POLE5 = wartosc;
                                    break;
                                case "pole6":
                                    artykul.POLE6 = wartosc;
                                    break;
                                case "pole7":
                                    artykul.POLE7 = wartosc;
                                    break;
                                case "pole8":
                                    artykul.POLE8 = wartosc;
                                    break;
                                case "pole9":
                                    artykul.POLE9 = wartosc;
                                    break;
                                case "pole10":
                                    artykul.POLE10 = wartosc;
                                    break;
                            }
                        }
                        dc.SubmitChanges();
                        ok = true;
                    }
                }
                catch (Exception ex)
                {
                    ok = false;
                }
            }
            // The result is true when either pass completed, and false only when both threw.
            return ok;
        }

        /// <summary>
        /// Sets column pole of table tabela to wartosc for the row whose poczym column equals
        /// _produktID. Table and column names go into the SQL text in brackets, with "]" doubled,
        /// so "a]b" becomes [a]]b].
        /// </summary>
        public bool SetParametr(int _produktID, string tabela, string pole, string wartosc, string poczym)
        {
            var ok = true;
            try
            {
                using (WaproDataContext dc = new WaproDataContext(conn))
                {
                    dc.Transaction = trans;
                    var query = string.Empty;
                    // This is a substring test, so any table name containing MAGGEN gets the
                    // insert-or-update form.
                    if (tabela.Contains("MAGGEN"))
                    {
                        var d = DateTime.Now;
                        int t = Convert.ToInt32(d.ToOADate()) + 36161;
                        // For these tables a missing row is inserted with just the key and the
                        // value, and an existing row is updated.
                        query = string.Format("if not exists(select 1 from [{0}] Where [{3}]=@id)  Insert INTO [{0}] ([{3}], [{1}]) VALUES (@id, @wartosc)  else  Update [{0}] set [{1}]=@wartosc WHERE [{3}]=@id", tabela.Trim().Replace("]", "]]"), pole.Trim().Replace("]", "]]"), wartosc.Trim(), poczym.Trim().Replace("]", "]]"), t);

                    }
                    else
                    {
                        query = string.Format("Update [{0}] set [{1}]=@wartosc WHERE [{3}]=@id", tabela.Trim().Replace("]", "]]"), pole.Trim().Replace("]", "]]"), wartosc.Trim(), poczym.Trim().Replace("]", "]]"));
                    }
                    // The @id and @wartosc markers become {0} and {1}, which ExecuteCommand sends
                    // as SQL parameters, so the value is never spliced into the text. For example,
                    // "WHERE [ID]=@id" becomes "WHERE [ID]={0}" and is bound to _produktID.
                    dc.ExecuteCommand(query.Replace("@id", "{0}").Replace("@wartosc", "{1}"), _produktID, wartosc.Trim());
                    ok = true;
                }
            }
            catch (Exception ex)
            {
                // Keeps the database error text for the caller, since only false is returned.
                ErrMsg = ex.Message;
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Returns ID_ARTYKULU_PROD of the article whose ID_ARTYKULU equals _produkt, which is 316
        /// when no argument is given.
        /// </summary>
        public int GetArtykulPROD(int _produkt=316)
        {
            decimal? produktid;
            try
            {
                using (WaproDataContext dc = new WaproDataContext(conn))
                {
                    dc.Transaction = trans;
                    // First throws when no row matches, and the int cast throws when the column is
                    // null. The catch turns both cases into -1.
                    produktid = (from p in dc.ARTYKULs where p.ID_ARTYKULU == _produkt select p.ID_ARTYKULU_PROD).First();
                    return (int)produktid;
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns a category ID for warehouse _magID, or -1 when it has none. The query has no
        /// ordering, so which category comes first is up to the database.
        /// </summary>
        public int GetDefaultKat(int _magID)
        {
            decimal? kategoriaID;
            try
            {
                using (WaproDataContext dc = new WaproDataContext(conn))
                {
                    dc.Transaction = trans;
                    kategoriaID = (from kat in dc.KATEGORIA_ARTYKULUs where kat.ID_MAGAZYNU == _magID select kat.ID_KATEGORII).First();
                    return (int)kategoriaID;
                }
            }
            catch
            {
                return -1;
            }
        }
        public int GetCenaDomyslna()
        {
            decimal? cenaID;
            try
            {
                using (WaproDataContext dc = new WaproDataContext(conn))
                {
                    dc.Transaction = trans;
                    // The price row with the lowest KOLEJNOSC for the current company counts as
                    // the default. A company with no price rows yields -1.
                    cenaID = (from p in dc.CENAs where p.ID_FIRMY == this.FirmaId orderby p.KOLEJNOSC select p).First().ID_CENY;
                    return (int)cenaID;
                }
            }
            catch
            {
                return -1;
            }
        }



        /// <summary>
        /// Hides size variants by setting STAN to 0 on every ARTYKULs row whose catalog index
        /// begins with Tw_symbol followed by "#".
        /// </summary>
        public override bool UkryjRozmiary()
        {
            var result = true;
            try
            {
                using (WaproDataContext dc = new WaproDataContext(conn))
                {
                    dc.Transaction = trans;
                    // Size variants are found by a catalog index starting with the symbol followed by
                    // "#". Symbol "ABC" matches "ABC#40", but not "XABC#40".
                    foreach (var produkt in from p in dc.ARTYKULs where (p.INDEKS_KATALOGOWY.StartsWith(this.Tw_symbol + "#")) select p)
                    {
                        produkt.STAN = 0;
                        // Changes are submitted row by row, so if a later row fails, rows already
                        // submitted stay written in the transaction.
                        dc.SubmitChanges();
                    }
                    result = true;
                }
            }
            catch
            {
                // Failures are swallowed, and the method returns true on every path.
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Does the same as UkryjRozmiary, but on ARTYKUL8s, and falls back to the ARTYKULs version
        /// when this pass throws.
        /// </summary>
        public bool UkryjRozmiary8s()
        {
            var result = true;
            try
            {
                using (WaproDataContext dc = new WaproDataContext(conn))
                {
                    dc.Transaction = trans;
                    foreach (var produkt in from p in dc.ARTYKUL8s where (p.INDEKS_KATALOGOWY.StartsWith(this.Tw_symbol + "#")) select p)
                    {
                        produkt.STAN = 0;
                        dc.SubmitChanges();
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // If the fallback also fails, control still reaches result = true, so the caller
                // always gets true.
                if (UkryjRozmiary())
                    return true;
                result = true;
            }
            return result;
        }
    }
}
