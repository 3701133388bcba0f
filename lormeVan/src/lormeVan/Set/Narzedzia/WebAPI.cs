/*
 * Recreates two inline table-valued SQL Server functions. Each returns the largest active
 * percentage discount for a product, its assortment group and a price level. One function uses
 * H-suffixed column names and the other does not. Wykonaj opens the entity model on ConnStr and
 * runs the drop statements, then the create statements, inside one ReadCommitted transaction
 * scope. It completes the scope only when every statement succeeds. A failure at any stage becomes
 * a message in ErrMsg and a false result, not an exception.
 */
using bralaVik.web;
using lormeVan.Set;
using System;
using System.Collections.Generic;
using System.Linq;
using lormeVan;
using System.Data.Entity;
using System.Transactions;
using bralaVik.model;
using System.Net.Http;
using Newtonsoft.Json;

namespace lormeVan.Set.Narzedzia
{
    class WebAPI : iNarzedzia
    {
        public object UrlAPI
        {
            get;
            set;
        }

        public string ErrMsg
        {
            get;
            set;
        }

        public string ConnStr { get; set; }

        /// <summary>
        /// When true, any statement containing the exact, case-sensitive text CREATE TRIGGER is
        /// skipped; the lowercase create FUNCTION statements below never match it.
        /// </summary>
        public bool CzyTrigery { get; set; }

        public string AppEmo { get; set; }

        /// <summary>
        /// Returns true only when every statement ran and the scope was completed; otherwise it
        /// returns false with ErrMsg set.
        /// </summary>
        public bool Wykonaj(Dane d)
        {
            bool res = true;
            try
            {
                using (modelRegistry model = new modelRegistry(ConnStr))
                {
                    // Required joins an ambient transaction if the caller already has one, and
                    // otherwise starts a new one. SQL Server DDL is transactional, so a failing
                    // create also rolls back the drops before it.
                    using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = IsolationLevel.ReadCommitted }))
                    {
                        // Zero removes the command timeout, so long-running DDL waits instead of
                        // failing.
                        model.Database.CommandTimeout = 0;
                        // Drops run first because CREATE FUNCTION fails when a function of that
                        // name already exists. OBJECT_ID guards each drop, so a missing function
                        // is not an error.
                        List<string> in_queries = new List<string>();
                        in_queries.Add(@"IF  OBJECT_ID (N'funkcjaemo_PromoSubiekt') IS NOT NULL Begin DROP FUNCTION dbo.funkcjaemo_PromoSubiekt; End");
                        in_queries.Add(@"IF  OBJECT_ID (N'funkcjaemo_PromoSubiektHurt') IS NOT NULL Begin DROP FUNCTION dbo.funkcjaemo_PromoSubiektHurt; End");
                        // Each CREATE FUNCTION is sent as its own command because SQL Server
                        // requires it to be the only statement in its batch.
                        List<string> queries = new List<string>();
                        // Both UNION branches keep promotions with Status 1, PromocjaDlaVendero
                        // set, the requested price level and a validity window covering today. The
                        // first branch matches by assortment group and the second by product.
                        // CONVERT to char(10) with style 126 keeps only yyyy-mm-dd, so dates are
                        // compared with today at midnight and a promotion ending today still
                        // matches. A missing end date is reported as one year from now. TOP 1 with
                        // descending order returns the largest discount: a group discount of 10
                        // and a product discount of 15 give one row with 15.
                        queries.Add(@"create FUNCTION [dbo].[funkcjaemo_PromoSubiektHurt] ( @produkt int, @grupa int, @poziom int, @cena decimal(15,2)) RETURNS TABLE AS RETURN  ( Select TOP 1 * from (  Select r.Wartosc as RabatH, pc.PoziomyCen_Id as PoziomH,   ISNULL(po.HarmonogramWaznosci_DataKoncowa, DATEADD(year, 1, GETDATE())) as 'Data promocji hurt',  '' as FlagaPromoH,  '' as PromoFlagaWartoscH   from ModelDanychContainer.Promocje p  INNER JOIN[ModelDanychContainer].[ParametryKryteriumOkresuObowiazywania] po on(po.Id = p.Id) INNER JOIN[ModelDanychContainer].[ParametrKryteriumPoziomuCenPoziomCen] pc on(pc.ParametryKryteriumPoziomuCen_Id = p.Id and pc.PoziomyCen_Id=@poziom) INNER JOIN[ModelDanychContainer].[ParametrKryteriumWyboruAsortymentuGrupaAsortymentu] g on(g.ParametryKryteriumWyboruAsortymentu_Id = p.Id and g.Grupy_Id = @grupa) INNER JOIN[ModelDanychContainer].[WartosciRabatProcentowy] r on(r.WartoscPromocji_Id = p.Id) Where p.[Status] = 1 and p.[PromocjaDlaVendero] = 1 and (po.HarmonogramWaznosci_DataPoczatkowa is null or po.HarmonogramWaznosci_DataPoczatkowa <= CONVERT(char(10), GetDate(), 126)) and (po.HarmonogramWaznosci_DataKoncowa is null or po.HarmonogramWaznosci_DataKoncowa >= CONVERT(char(10), GetDate(), 126)) UNION Select r.Wartosc as RabatH, pc.PoziomyCen_Id as PoziomH,   ISNULL(po.HarmonogramWaznosci_DataKoncowa, DATEADD(year, 1, GETDATE())) as 'Data promocji hurt',  '' as FlagaPromoH,  '' as PromoFlagaWartoscH   from ModelDanychContainer.Promocje p  INNER JOIN[ModelDanychContainer].[ParametryKryteriumOkresuObowiazywania] po on (po.Id = p.Id) INNER JOIN[ModelDanychContainer].[ParametrKryteriumPoziomuCenPoziomCen] pc on (pc.ParametryKryteriumPoziomuCen_Id = p.Id and pc.PoziomyCen_Id=@poziom) INNER JOIN[ModelDanychContainer].[ParametrKryteriumWyboruAsortymentuAsortyment] t on (t.ParametryKryteriumWyboruAsortymentu_Id = p.Id and t.Asortymenty_Id = @produkt) INNER JOIN[ModelDanychContainer].[WartosciRabatProcentowy] r on(r.WartoscPromocji_Id = p.Id) Where p.[Status] = 1 and p.[PromocjaDlaVendero] = 1 and (po.HarmonogramWaznosci_DataPoczatkowa is null or po.HarmonogramWaznosci_DataPoczatkowa <= CONVERT(char(10), GetDate(), 126)) and (po.HarmonogramWaznosci_DataKoncowa is null or po.HarmonogramWaznosci_DataKoncowa >= CONVERT(char(10), GetDate(), 126)) ) A Order by RabatH desc)");
                        // Same selection as the H-suffixed function, differing only in its column
                        // names and the sort column Rabat.
                        queries.Add(@"create FUNCTION [dbo].[funkcjaemo_PromoSubiekt] ( @produkt int, @grupa int, @poziom int, @cena decimal(15,2)) RETURNS TABLE AS RETURN  ( Select TOP 1 * from ( Select r.Wartosc as Rabat, pc.PoziomyCen_Id as Poziom,  ISNULL(po.HarmonogramWaznosci_DataKoncowa, DATEADD(year, 1, GETDATE())) as 'Data promocji', '' as FlagaPromo, '' as PromoFlagaWartosc  from ModelDanychContainer.Promocje p INNER JOIN[ModelDanychContainer].[ParametryKryteriumOkresuObowiazywania] po on (po.Id = p.Id) INNER JOIN[ModelDanychContainer].[ParametrKryteriumPoziomuCenPoziomCen] pc on (pc.ParametryKryteriumPoziomuCen_Id = p.Id and pc.PoziomyCen_Id=@poziom) INNER JOIN[ModelDanychContainer].[ParametrKryteriumWyboruAsortymentuGrupaAsortymentu] g on (g.ParametryKryteriumWyboruAsortymentu_Id = p.Id and g.Grupy_Id = @grupa) INNER JOIN[ModelDanychContainer].[WartosciRabatProcentowy] r on(r.WartoscPromocji_Id = p.Id) Where p.[Status] = 1 and p.[PromocjaDlaVendero] = 1 and (po.HarmonogramWaznosci_DataPoczatkowa is null or po.HarmonogramWaznosci_DataPoczatkowa <= CONVERT(char(10), GetDate(), 126)) and (po.HarmonogramWaznosci_DataKoncowa is null or po.HarmonogramWaznosci_DataKoncowa >= CONVERT(char(10), GetDate(), 126)) UNION Select r.Wartosc as Rabat, pc.PoziomyCen_Id as Poziom,  ISNULL(po.HarmonogramWaznosci_DataKoncowa, DATEADD(year, 1, GETDATE())) as 'Data promocji', '' as FlagaPromo, '' as PromoFlagaWartosc  from ModelDanychContainer.Promocje p  INNER JOIN[ModelDanychContainer].[ParametryKryteriumOkresuObowiazywania] po on (po.Id = p.Id) INNER JOIN[ModelDanychContainer].[ParametrKryteriumPoziomuCenPoziomCen] pc on (pc.ParametryKryteriumPoziomuCen_Id = p.Id and pc.PoziomyCen_Id=@poziom) INNER JOIN[ModelDanychContainer].[ParametrKryteriumWyboruAsortymentuAsortyment] t on(t.ParametryKryteriumWyboruAsortymentu_Id = p.Id and t.Asortymenty_Id = @produkt) INNER JOIN[ModelDanychContainer].[WartosciRabatProcentowy] r on(r.WartoscPromocji_Id = p.Id) Where p.[Status] = 1 and p.[PromocjaDlaVendero] = 1 and (po.HarmonogramWaznosci_DataPoczatkowa is null or po.HarmonogramWaznosci_DataPoczatkowa <= CONVERT(char(10), GetDate(), 126)) and (po.HarmonogramWaznosci_DataKoncowa is null or po.HarmonogramWaznosci_DataKoncowa >= CONVERT(char(10), GetDate(), 126)) ) A Order by Rabat desc)");

                        try
                        {
                            foreach (string q in in_queries)
                            {
                                model.Database.ExecuteSqlCommand(q);
                            }

                            foreach (string s in queries)
                            {
                                if (CzyTrigery == true && s.Contains("CREATE TRIGGER"))
                                {
                                    
                                }
                                else
                                {
                                    model.Database.ExecuteSqlCommand(s);
                                }
                            }
                            // Without Complete, the scope rolls back when disposed, undoing the
                            // drops as well.
                            scope.Complete();
                        }
                        catch (Exception e)
                        {
                            // Reached when a statement fails; the scope is left incomplete, so all
                            // statements already run are rolled back.
                            ErrMsg = "Błąd przy wykonywaniu zapytań w procedure INarzędzia. Opis: " + e.Message;
                            res = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the statement loop, such as opening the model, or the
                // commit error thrown when the completed scope is disposed.
                ErrMsg = "Błąd przy wykonywaniu zapytań w procedure INarzędzia. Opis: " + e.Message;
                res = false;
            }
            return res;
        }
    }

    /// <summary>
    /// Argument type of Wykonaj, carrying a settings identifier.
    /// </summary>
    public class Dane
    {
        public int IdUstawienia { get; set; }
    }
}
