/*
 * Reads per-shop configuration for the order form's nested LoadConfiguration class, each query
 * filtered by IdUstawienia: entry flags, status mappings, status messages, the cash-on-delivery
 * remark check and VAT mappings. Most queries go through the shared _db context; GetFlagBlock
 * opens its own context from ConnStrEmo, and the country lookup runs on _dbERP. Every public
 * method swallows its exceptions, writes the message to evLog when one is set, and returns an
 * empty list or false, so callers cannot tell a failure from an empty configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using bralaVik.Helpers;
using lormeVan.Set.Zamowienia;
using subiekt2sklep.model;
using emoToolKit.Parcel.Formatki;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_zam : Telerik.WinControls.UI.RadForm
    {
        public partial class LoadConfiguration : IDisposable
        {
            /// <summary>
            /// Returns only the active entry flags of the current shop; inactive rows are left out,
            /// unlike in GetFlagBlock.
            /// </summary>
            public List<flaga_wejscie> GetFlagsEnter()
            {
                List<flaga_wejscie> list = new List<flaga_wejscie>();
                try
                {
                    list = this._db.flaga_wejscie.Where(x => x.flagw_Sklep == this.IdUstawienia && x.flagw_Aktywna == true).ToList<flaga_wejscie>();
                }
                catch (Exception ex)
                {
                    // A failed query yields an empty list rather than null, so callers can
                    // enumerate the result without a null check.
                    list = new List<flaga_wejscie>();
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("#codeMethodName #codeClassName: #exMessage" + ex.Message, EventLogEntryType.Error);
                    }
                }
                return list;
            }

            /// <summary>
            /// Returns every entry flag of the current shop, active or not, read through a separate
            /// context rather than the shared _db.
            /// </summary>
            public List<flaga_wejscie> GetFlagBlock()
            {
                List<flaga_wejscie> list = new List<flaga_wejscie>();
                try
                {
                    // The context is built from ConnStrEmo and disposed when the block ends; the
                    // list has already been materialised by ToList, so the returned entities stay
                    // readable.
                    using (subiekt2sklep.model.ralrotro ralrotro = new subiekt2sklep.model.ralrotro(this.ConnStrEmo))
                    {
                        list = ralrotro.flaga_wejscie.Where(x => x.flagw_Sklep == this.IdUstawienia).ToList<flaga_wejscie>();
                    }
                }
                catch (Exception ex)
                {
                    list = new List<flaga_wejscie>();
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("#codeMethodName #codeClassName: #exMessage" + ex.Message, EventLogEntryType.Error);
                    }
                }
                return list;
            }

            /// <summary>
            /// Reports whether the visible remark of type "POBRAN" for this shop has a custom field
            /// set; any error also gives false.
            /// </summary>
            public bool GetCheckPayFields()
            {
                bool result = false;
                try
                {
                    // Only the first matching remark is checked, so a second visible "POBRAN" row
                    // for the same shop is ignored.
                    uwagi uwagi = this._db.uwagi.Where(x => x.sl_uwagi.us_Nazwa == "POBRAN" && x.u_Sklep == this.IdUstawienia && x.u_Widok == true).FirstOrDefault<uwagi>();
                    // A remark that exists but has a null or empty u_PoleWlasne still counts as
                    // not configured.
                    if (uwagi != null && !string.IsNullOrEmpty(uwagi.u_PoleWlasne))
                    {
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("#codeMethodName #codeClassName: #exMessage" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
                return result;
            }

            /// <summary>
            /// Runs the SQL text supplied by the caller, as it stands, against the _db context, not
            /// the ERP one.
            /// </summary>
            public List<UniversalControl.Flag> GetErpFlags(string queryFlag)
            {
                List<UniversalControl.Flag> list = new List<UniversalControl.Flag>();
                try
                {
                    // No parameters are passed, so the text must be complete; its result columns
                    // are mapped to UniversalControl.Flag properties by name.
                    list = this._db.Database.SqlQuery<UniversalControl.Flag>(queryFlag, new object[0]).ToList<UniversalControl.Flag>();
                }
                catch (Exception ex)
                {
                    list = new List<UniversalControl.Flag>();
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("#codeMethodName #codeClassName: #exMessage" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
                return list;
            }

            /// <summary>
            /// Loads the status mapping rows of the current shop with no further filter.
            /// </summary>
            public List<statusy> GetMapaStatus()
            {
                List<statusy> list = new List<statusy>();
                try
                {
                    list = this._db.statusy.Where(x => x.st_Sklep == this.IdUstawienia).ToList<statusy>();
                }
                catch (Exception ex)
                {
                    list = new List<statusy>();
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("#codeMethodName #codeClassName: #exMessage" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
                return list;
            }

            public List<status_msg> GetEvents()
            {
                List<status_msg> list = new List<status_msg>();
                try
                {
                    // Only messages with msgs_Status above zero are loaded, so rows with status 0
                    // or a negative status are skipped.
                    list = this._db.status_msgs.Where(x => x.msgs_Sklep == this.IdUstawienia && x.msgs_Status > 0).ToList<status_msg>();
                }
                catch (Exception ex)
                {
                    list = new List<status_msg>();
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("#codeMethodName #codeClassName: #exMessage" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
                return list;
            }

            /// <summary>
            /// Reads the ERP country dictionary through _dbERP; the program id picks which table to
            /// read.
            /// </summary>
            private List<sklep_zam.LoadConfiguration.Panstwa> GetCountry(int ProgramId)
            {
                List<sklep_zam.LoadConfiguration.Panstwa> result = new List<sklep_zam.LoadConfiguration.Panstwa>();
                try
                {
                    string zapytanie = string.Empty;
                    // Only program ids 1 and 6 or 2 and 7 have a country table. Any other id
                    // leaves zapytanie (the query text) empty, no query runs, and an empty list comes back.
                    switch (ProgramId)
                    {
                        case 1:
                        case 6:
                            // The column aliases must match the Panstwa property names IdPanstwa,
                            // Nazwa and KodISO, or those properties stay unset after mapping.
                            zapytanie = "SELECT ntsp_Id as 'IdPanstwa', ntsp_Nazwa as 'Nazwa', ntsp_Kod as 'KodISO' FROM dbo.tsp__Panstwa";
                            break;
                        case 2:
                        case 7:
                            zapytanie = "SELECT spk_kod as 'IdPanstwa', spk_nazwa as 'Nazwa', spk_iso as 'KodISO' FROM dbo.sl_PanstwoKod";
                            break;
                    }
                    // This also guards against a query with no text when the program id falls
                    // outside the switch.
                    if (!string.IsNullOrWhiteSpace(zapytanie))
                    {
                        result = this._dbERP.Database.SqlQuery<sklep_zam.LoadConfiguration.Panstwa>(zapytanie, new object[0]).ToList<sklep_zam.LoadConfiguration.Panstwa>();
                    }
                }
                catch (Exception ex)
                {
                    result = new List<sklep_zam.LoadConfiguration.Panstwa>();
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("#codeMethodName #codeClassName: #exMessage" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
                return result;
            }

            /// <summary>
            /// Looks up the ISO code for a country id in the list already loaded, with no database
            /// access.
            /// </summary>
            private static string GetCountryISO(List<sklep_zam.LoadConfiguration.Panstwa> xPanstwa, int IdPanstwa)
            {
                string result = string.Empty;
                // If several entries share the id, the first wins; if none matches, the empty
                // string from the start is returned, e.g. id 99 absent from the list gives "".
                sklep_zam.LoadConfiguration.Panstwa panstwa = xPanstwa.Where((sklep_zam.LoadConfiguration.Panstwa x) => x.IdPanstwa == IdPanstwa).FirstOrDefault<sklep_zam.LoadConfiguration.Panstwa>();
                if (panstwa != null)
                {
                    result = panstwa.KodISO;
                }
                return result;
            }

            /// <summary>
            /// Builds the VAT mapping list of the current shop and adds to each entry the ISO code
            /// of its tax_Kraj country.
            /// </summary>
            public List<VatMap> GetVatMap(int ProgramId)
            {
                List<VatMap> list = new List<VatMap>();
                try
                {
                    // The country list is read once, before the query, and reused for every
                    // mapping. GetCountry catches its own errors, so a failed country read leaves
                    // every CountryISO empty without failing the whole map.
                    List<sklep_zam.LoadConfiguration.Panstwa> xPanstwa = this.GetCountry(ProgramId);
                    list = (from x in this._db.tax_maps
                            where x.tax_Sklep == this.IdUstawienia
                            select new VatMap
                            {
                                Country = x.tax_Kraj,
                                NewVAT = x.tax_NewVatId,
                                VAT = x.tax_VatId,
                                IsCompany = x.tax_IsCompany,
                                Transakcja = x.tax_TypeTransaction,
                                Category = x.tax_Category,
                                KodTransakcji = x.tax_CodeTransaction,
                                NegativeVerified = x.tax_NegativeVerified
                            }).ToList<VatMap>();
                    // The ISO codes are filled in memory after ToList, since the static lookup
                    // runs on the loaded list rather than in the database query.
                    list.ForEach(delegate (VatMap x)
                    {
                        x.CountryISO = sklep_zam.LoadConfiguration.GetCountryISO(xPanstwa, x.Country);
                    });
                }
                catch (Exception ex)
                {
                    // Any error in the mapping query or the lookup discards everything built so
                    // far, and an empty list is returned.
                    list = new List<VatMap>();
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("#codeMethodName #codeClassName: #exMessage" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
                return list;
            }
        }
    }
}
