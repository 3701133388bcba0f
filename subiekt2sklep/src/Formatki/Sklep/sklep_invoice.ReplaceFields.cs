/*
 * Static helpers for the invoice form that read shop settings from the database, choose print
 * templates, map delivery and custom-field values to their shop-side forms, and build a log
 * folder. Each database helper opens its own context from the connection string it is given and
 * disposes it before returning. On any exception the helpers return an empty list or their input
 * unchanged, so callers cannot tell a failure from a lack of matches. The helpers share no state
 * and can be called in any order.
 */
using lormeVan.Set;
using lormeVan.Set.Zamowienia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;

namespace subiekt2sklep.Formatki.Sklep
{
    
    public partial class sklep_invoice : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Returns the sources whose source_Sklep equals idUstawienia and whose source_CategoryInv
        /// is above zero.
        /// </summary>
        public static List<model.Source> GetSources(int idUstawienia, string ConnStrEmo)
        {
            List<model.Source> source = new List<model.Source>();
            try
            {
                using (model.ralrotro db = new model.ralrotro(ConnStrEmo))
                {
                    source = db.sources.Where(r => r.source_Sklep == idUstawienia && r.source_CategoryInv > 0).ToList();
                }
            }
            catch (Exception ex)
            {
                source = new List<model.Source>();

            }
            return source;
        }

        public static List<lormeVan.Set.Faktury.WzorzecWydruku> GetWzorce(List<lormeVan.Set.Faktury.WzorzecWydruku> wzorce, int payment)
        {
            List<lormeVan.Set.Faktury.WzorzecWydruku> wzorceQ = wzorce;
            // Candidates are templates with Waluta "3" whose Pay equals the payment code; for
            // example, payment 2 keeps only the Waluta "3" templates with Pay 2.
            List<lormeVan.Set.Faktury.WzorzecWydruku> wzorceQ2 = wzorceQ.Where(r => (r.Waluta == "3") && (payment == r.Pay)).ToList();
            // Payment 0, or no candidate, falls back to the very list that was passed in, not a
            // copy.
            if (payment != 0 && wzorceQ2.Count > 0)
            {
                wzorceQ = wzorceQ2;
            }
            return wzorceQ;
        }

        public static string ReplaceValue(string formaDostawy, int idUstawienia, string ConnStrEmo)
        {
            try
            {
                using (model.ralrotro db = new model.ralrotro(ConnStrEmo))
                {
                    // Names are compared case-insensitively after trimming, so " Kurier " matches
                    // "kurier"; only the first matching delivery is used.
                    var dostawa = db.Deliveries.Where(r => r.delivery_Setting == idUstawienia && r.delivery_Name.ToLower().Trim() == formaDostawy.ToLower().Trim()).FirstOrDefault();
                    if (dostawa != null)
                    {
                        // An empty shop code keeps the original name, as do no match and any
                        // exception.
                        if (!string.IsNullOrEmpty(dostawa.delivery_ShopCode)) { formaDostawy = dostawa.delivery_ShopCode; }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return formaDostawy;
        }


        /// <summary>
        /// Fields are changed in place and the same list is returned; an exception stops the loop,
        /// keeping the values already replaced.
        /// </summary>
        public static List<UwagiPolaWlasne> ReplaceFields(List<UwagiPolaWlasne> fields, int typeField, string ConnStr)
        {
            try
            {
                using (model.ralrotro db = new model.ralrotro(ConnStr))
                {

                    foreach (var field in fields)
                    {
                        // The {0} and {1} placeholders are passed as SQL parameters by SqlQuery,
                        // not formatted into the text.
                        string queryfieldsIn = @"SELECT pwp_Select FROM [dbo].[proWlasnePola] WHERE pwp_Typ = {0} and pwp_Pole = {1}";
                        List<PoleDodatkowe> fieldQuery = db.Database.SqlQuery<PoleDodatkowe>(queryfieldsIn, typeField, field.Pole).ToList();
                        if (fieldQuery != null && fieldQuery.Count > 0)
                        {
                            PoleDodatkowe fieldPwp = fieldQuery.FirstOrDefault();

                            if (!string.IsNullOrEmpty(fieldPwp.pwp_Select))
                            {
                                queryfieldsIn = fieldPwp.pwp_Select;
                                // Group 1 captures the first column name after SELECT, which is
                                // then qualified as dbo.[name].Id, and group 2 the last column
                                // before FROM, qualified as dbo.[name].[Wartosc], so the result
                                // binds to PoleDodatkoweWynik.
                                System.Text.RegularExpressions.Regex expregex = new System.Text.RegularExpressions.Regex(@"SELECT ([\w]+).*, *([\w]+) +FROM");

                                System.Text.RegularExpressions.Match match = expregex.Match(queryfieldsIn);
                                if (match.Success)
                                {
                                    // Replace rewrites every occurrence of each captured name in
                                    // the query, so "SELECT Kod, Nazwa FROM X" becomes "SELECT
                                    // dbo.[Kod].Id, dbo.[Nazwa].[Wartosc] FROM X".
                                    queryfieldsIn = queryfieldsIn.Replace(match.Groups[1].Value.Trim(), string.Format("dbo.[{0}].Id", match.Groups[1].Value.Trim()))
                                                                 .Replace(match.Groups[2].Value.Trim(), string.Format("dbo.[{0}].[Wartosc]", match.Groups[2].Value.Trim()));

                                    List<PoleDodatkoweWynik> fieldFields = db.Database.SqlQuery<PoleDodatkoweWynik>(queryfieldsIn).ToList();
                                    if (fieldFields != null)
                                    {
                                        // The match on Wartosc is exact and case-sensitive; a
                                        // value with no matching row is left as it was.
                                        PoleDodatkoweWynik fieldValue = fieldFields.Where(r => r.Wartosc == field.Wartosc).FirstOrDefault();
                                        if (fieldValue != null)
                                        {
                                            field.Wartosc = fieldValue.Id;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

            }
            catch
            {
            }

            return fields;
        }



        /// <summary>
        /// Builds CommonApplicationData\subiekt2sklep\AnalysisLogs\OrderInvoice, creating each
        /// missing level in turn, and returns the full path.
        /// </summary>
        public static string GeLogPath()
        {
            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "subiekt2sklep");
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            path = System.IO.Path.Combine(path, "AnalysisLogs");
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            path = System.IO.Path.Combine(path, "OrderInvoice");
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            return path;
        }
    }
}
