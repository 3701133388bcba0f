/*
 * Synchronizes the order statuses stored for one shop configuration (IdUstawienia) with those the
 * shop reports and, when enabled, with Allegro statuses, then reloads the related status, flag and
 * event lists into form fields. The worker method fetches the shop statuses, optionally wipes the
 * shop's stored statuses and input flags and zeroes event statuses, then inserts or updates one
 * statusy row per fetched status. Errors are only written to the event log, if one is set. A
 * helper checks by exact name whether the DSA dataset holds a given table.
 */
using subiekt2sklep.model;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Its DoWorkEventArgs signature matches a BackgroundWorker DoWork handler; e is never
        /// read, and results are passed back only through the form fields it assigns.
        /// </summary>
        private void bWStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The first argument is a value read from project resources; the remaining
                // arguments hand over the current shop id, web service, product settings and
                // connection string.
                var Sklep = new emoToolKit.Eksport.statusy(global::subiekt2sklep.Properties.Resources._11sklep.Tt1SKd(3364), this.IdUstawienia, this.uWebserwis, this.uProdukty, this.ConnStrEmo, null);
                // lShopStatus is assigned before any database work, so it keeps the fetched list
                // even if a later step throws.
                this.lShopStatus = Sklep.GETstatus();
                // When DeleteStatus is set, stored data for this shop is reset before re-sync, so
                // rows for statuses the shop no longer reports do not survive.
                bool deleteOffer = this.uProdukty.DeleteStatus;
                
                using (var RALROTRO = new ralrotro(this.ConnStrEmo))
                {
                    if (deleteOffer)
                    {
                        // usuń rekordy w "statusy" z IdUstawienia
                        RALROTRO.BulkDelete(RALROTRO.statusy.Where(a => a.st_Sklep == this.IdUstawienia).ToList());
                        // usuń rekordy w "flaga_wejscie" z IdUsawienia
                        RALROTRO.BulkDelete(RALROTRO.flaga_wejscie.Where(a => a.flagw_Sklep == this.IdUstawienia).ToList());
                        // Events are kept but their msgs_Status is set to 0 in one update query,
                        // rather than being deleted like the two tables above.
                        if (RALROTRO.status_msgs.Where(a => a.msgs_Sklep == this.IdUstawienia).ToList() != null)
                        {
                            // wyczyść status w zdarzeniach (status_msgs) z IdUstawienia
                            RALROTRO.status_msgs.Where(a => a.msgs_Sklep == this.IdUstawienia).UpdateFromQuery(a => new status_msg()
                            {
                                msgs_Status = 0
                            });
                        }
                    }

                    // zaaktualizuj istniejące statusy
                    foreach (var xStatus in this.lShopStatus)
                    {
                        // jeżeli GUID to sparwdź po GUID
                        statusy DBStatusy = RALROTRO.statusy.Where(a => (a.st_Sklep == this.IdUstawienia) && (
                                                                      ((a.st_SklepId == xStatus.Id) && (xStatus.IsGUID == false)) || 
                                                                      ((a.st_SKU == xStatus.SKU) && (xStatus.IsGUID == true))
                                                                      )
                                                               ).FirstOrDefault();
                        // The query above matches by st_SklepId when IsGUID is false and by st_SKU
                        // when it is true, always within this shop; e.g. a status with IsGUID true
                        // and SKU "A" finds a row with st_SKU "A" whatever its st_SklepId.
                        if (DBStatusy == null)
                        {
                            // New rows start with empty texts, messaging and parcel options off,
                            // and zero for the numeric settings.
                            RALROTRO.SingleInsert(new statusy()
                            {
                                st_Email = string.Empty,
                                st_HTML = string.Empty,
                                st_Komunikat = string.Empty,
                                st_Nazwa = xStatus.Name,
                                st_SKU = xStatus.SKU,
                                st_Paczki = new bool?(false),
                                st_Sklep = this.IdUstawienia,
                                st_SklepId = xStatus.Id,
                                st_SMS = new bool?(false),
                                st_StatusOut = new int?(0), 
                                st_StatusOutOfStock = new int?(0),
                                st_Subject = string.Empty,
                                st_Termin = new bool?(false), 
                                st_TerminDni = new int?(0), 
                                st_Warehouse = new int?(0), 
                                st_msgSMS = string.Empty,
                            });
                        }
                        else
                        {
                            // Only the SKU and name are refreshed, so settings already configured
                            // on an existing row are left as they are.
                            DBStatusy.st_SKU = xStatus.SKU;
                            DBStatusy.st_Nazwa = xStatus.Name;
                            RALROTRO.SingleUpdate(DBStatusy);
                        }
                    }

                    // allegro
                    if (this.AllegroEnabled)
                    {
                        // Allegro statuses of type "ARCHIVE" are skipped, so they are neither
                        // inserted nor updated.
                        foreach (var xStatus in allegro_api.obiekty.Statusy.AllegroStatus().Where(x => x.type != "ARCHIVE"))
                        {
                            var DBStatusy = RALROTRO.statusy.Where(a => (a.st_Sklep == this.IdUstawienia) && 
                                                                      (a.st_SKU == xStatus.SKU)
                                                               ).FirstOrDefault();
                            // If no row matches by SKU, the Allegro id is tried against st_SklepId
                            // as a fallback.
                            if (DBStatusy == null)
                                    DBStatusy = RALROTRO.statusy.Where(a => (a.st_Sklep == this.IdUstawienia) && 
                                                                          (a.st_SklepId == xStatus.id)
                                                                   ).FirstOrDefault();

                            if (DBStatusy == null)
                            {
                                // Unlike the shop branch, st_StatusOut and st_Termin are created
                                // without a value, and the out-of-stock and warehouse fields are
                                // not set.
                                DBStatusy = new statusy()
                                {
                                    st_Email = string.Empty,
                                    st_HTML = string.Empty,
                                    st_Komunikat = string.Empty,
                                    st_Nazwa = xStatus.name,
                                    st_SKU = xStatus.SKU,
                                    st_Paczki = new bool?(false),
                                    st_Sklep = this.IdUstawienia,
                                    st_SklepId = xStatus.id,
                                    st_SMS = new bool?(false),
                                    st_StatusOut = new int?(),
                                    st_Subject = string.Empty,
                                    st_Termin = new bool?(),
                                    st_TerminDni = new int?(0),
                                    st_msgSMS = string.Empty,
                                };
                                RALROTRO.SingleInsert(DBStatusy);
                            }
                            else
                            {
                                DBStatusy.st_Nazwa = xStatus.name;
                                DBStatusy.st_SKU = xStatus.SKU; 
                                RALROTRO.SingleUpdate(DBStatusy);
                            }
                        }
                    }

                    // The lists are reloaded after all inserts and updates, so they include the
                    // rows written above.
                    this.lStatusyFlaga = RALROTRO.Statusy_Flagas.Where(d => d.sf_UstawieniaId == this.IdUstawienia).ToList<statusy_flaga>();
                    this.lFlagaWejscie = RALROTRO.flaga_wejscie.Where(d => d.flagw_Sklep == this.IdUstawienia).ToList<flaga_wejscie>();
                    this.lStatusy = RALROTRO.statusy.Where(d => d.st_Sklep == this.IdUstawienia).ToList<statusy>();
                    this.lEvents = RALROTRO.status_msgs.Where(d => d.msgs_Sklep == this.IdUstawienia).ToList<status_msg>();
                }

                // Errors collected by the status exporter are logged only after the database work
                // completes; nothing is written when evLog is null.
                if (!String.IsNullOrEmpty(Sklep.ErrMsg) && this.evLog != null) this.evLog.WriteEntry("bWStatus_DoWork: " + Sklep.ErrMsg, System.Diagnostics.EventLogEntryType.Error);
            }
            catch (Exception ex)
            {
                // Any exception ends the sync at that point; lists not yet reassigned keep their
                // earlier values.
                if (this.evLog != null) this.evLog.WriteEntry("bWStatus_DoWork: (GetStatus) " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Compares the name against each table in DSA with a case-sensitive string equality and
        /// returns on the first match.
        /// </summary>
        private bool ExistsTable(string _nazwa)
        {
            bool a = false;
            
            foreach (DataTable DataTable in (InternalDataCollectionBase)this.DSA.Tables)
            {
                if (DataTable.TableName == _nazwa)
                    return true;
            }
            
            // Reached only when no table name matched, including when DSA has no tables.
            return a;
        }
    }
}
