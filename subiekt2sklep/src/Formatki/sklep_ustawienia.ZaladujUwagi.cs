/*
 * Loads the current shop's remark settings and binds the events grid. ZaladujUwagi reads the
 * remark dictionary, inserts a shop row for each dictionary entry the shop lacks, then reloads
 * that shop's rows in display order. ZaladujGridaZdarzen points two combo-box columns at their
 * lookup lists before giving the grid its own rows. Both methods catch every exception and write
 * its message to evLog when evLog is set.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using valroDex;
using bralaVik;
using lormeVan.Get;
using lormeVan.Get.Ustawienia;
using lormeVan.Set;
using lormeVan.Set.Zamowienia;
using subiekt2sklep.model;
namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        private void ZaladujUwagi()
        {
            try
            {
                using (var db = new ralrotro(ConnStrEmo))
                {
                    // The full dictionary is kept even when the shop already has every entry.
                    lDicUwagi = db.sl_uwagi.ToList();
                    // Add remarks from the dictionary that the shop does not have yet
                    var missingRemarks = db.sl_uwagi
                        .GroupJoin(db.uwagi.Where(u => u.u_Sklep == IdUstawienia),
                            d => (int?)d.us_Id, u => u.u_Klucz, (d, u) => new { dic = d, uwaga = u.FirstOrDefault() })
                        .Where(x => x.uwaga == null)
                        .Select(x => x.dic)
                        .ToList();
                    // New rows are numbered after the current row count: with 3 existing rows and
                    // 2 missing entries, the new rows get 4 and 5.
                    int kolejnosc = db.uwagi.Count(u => u.u_Sklep == IdUstawienia) + 1;
                    foreach (var r in missingRemarks)
                    {
                        // Each new row starts with every flag false and an empty custom field.
                        db.SingleInsert(new uwagi()
                        {
                            u_BezPola = false,
                            u_Faktura = false,
                            u_Paragon = false,
                            u_Widok = false,
                            u_Sklep = IdUstawienia,
                            u_Klucz = r.us_Id,
                            u_Tekst = r.us_Tekst,
                            u_Kolejnosc = kolejnosc,
                            u_PoleWlasne = string.Empty,
                            u_All = false
                        });
                        kolejnosc++;
                    }
                    // Reading again after the inserts puts the new rows into lUwagi, sorted by
                    // u_Kolejnosc.
                    lUwagi = db.uwagi.Where(u => u.u_Sklep == IdUstawienia).OrderBy(u => u.u_Kolejnosc).ToList();
                }
            }
            catch (Exception ex)
            {
                // A failure after the dictionary load leaves lDicUwagi set but lUwagi not
                // reloaded.
                evLog?.WriteEntry("ZaladujUwagi: " + ex.Message, EventLogEntryType.Error);
            }
        }
        private void ZaladujGridaZdarzen()
        {
            try
            {
                var colConsoleEvent = this.rGVEvents.Columns["user_Config_EventSrc"] as GridViewComboBoxColumn;
                colConsoleEvent.DataSource = ImportDokumentu.Events;
                colConsoleEvent.DisplayMember = "event_Name";
                colConsoleEvent.ValueMember = "event_Id";
                var colConfigureShop = this.rGVEvents.Columns["user_Config_Shop"] as GridViewComboBoxColumn;
                // The list is wrapped in a BindingSource instead of being bound directly.
                colConfigureShop.DataSource = new BindingSource(lConfigureShop, null);
                colConfigureShop.DisplayMember = "Shop";
                colConfigureShop.ValueMember = "Id";
                // The rows are bound only after both combo-box columns have their lookup sources.
                this.rGVEvents.DataSource = lEvents;
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("ZaladujGridaZdarzen: " + ex.Message, EventLogEntryType.Error);
            }
        }
    }
}
