/*
 * Adds two helpers to the settings form. One copies the VAT mapping rows of the currently open
 * setting (IdUstawienia) into another setting. The other shows a right-click menu on the
 * status-mapping grid that deactivates the selected statuses. Each opens its own short-lived
 * ralrotro context on ConnStrEmo and reports results or exceptions in message boxes instead of
 * throwing. The copy reports how many rows were added and how many were skipped, and the
 * deactivation reloads the grid through wczytajKodowaniaStatusow once saving succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using subiekt2sklep.model;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        // -------------------------------------------------------------------
        // Kopiuje mapę VAT z aktualnie otwartej konfiguracji do nowo utworzonej.
        // Nie nadpisuje istniejących wierszy (porównuje VatId + Kraj + NewVatId + IsCompany + TypeTransaction + NegativeVerified).
        // -------------------------------------------------------------------
        private void KopiujMapaVATDoUstawienia(int targetSettingId, string targetSettingName)
        {
            try
            {
                int skopiowano = 0;
                int pominieto  = 0;

                using (var context = new subiekt2sklep.model.ralrotro(this.ConnStrEmo))
                {
                    // The whole source map is loaded into memory first, so the loop can run
                    // further queries on the same context while iterating.
                    var zrodloMapa = context.tax_maps.Where(tm => tm.tax_Sklep == this.IdUstawienia).ToList();

                    foreach (tax_map src in zrodloMapa)
                    {
                        // The match is checked against the database for each source row.
                        // tax_Category and tax_CodeTransaction are not part of the key, so a
                        // target row that differs only in those counts as existing and is left
                        // unchanged.
                        bool istnieje = context.tax_maps.Any(tm =>
                            tm.tax_Sklep         == targetSettingId  &&
                            tm.tax_VatId         == src.tax_VatId    &&
                            tm.tax_NewVatId      == src.tax_NewVatId &&
                            tm.tax_Kraj          == src.tax_Kraj     &&
                            tm.tax_TypeTransaction == src.tax_TypeTransaction &&
                            tm.tax_IsCompany     == src.tax_IsCompany &&
                            tm.tax_NegativeVerified == src.tax_NegativeVerified);

                        if (!istnieje)
                        {
                            // The new row takes every mapped column from the source except
                            // tax_Sklep, which is switched to the target setting; no id is set.
                            var nowy = new tax_map
                            {
                                tax_Sklep           = targetSettingId,
                                tax_VatId           = src.tax_VatId,
                                tax_NewVatId        = src.tax_NewVatId,
                                tax_Kraj            = src.tax_Kraj,
                                tax_IsCompany       = src.tax_IsCompany,
                                tax_TypeTransaction = src.tax_TypeTransaction,
                                tax_Category        = src.tax_Category,
                                tax_CodeTransaction = src.tax_CodeTransaction,
                                tax_NegativeVerified = src.tax_NegativeVerified
                            };
                            context.SingleInsert(nowy);
                            skopiowano++;
                        }
                        else
                        {
                            pominieto++;
                        }
                    }
                }

                // Example: 5 source rows of which 2 already exist give "Dodano wierszy: 3" and
                // "Pominięto (już istnieją): 2", with a blank line after the first sentence from
                // the doubled {1}.
                string msg = string.Format(
                    "Mapa VAT skopiowana do ustawienia „{0}”.{1}{1}Dodano wierszy: {2}{1}Pominięto (już istnieją): {3}",
                    targetSettingName,
                    Environment.NewLine,
                    skopiowano,
                    pominieto);

                MessageBox.Show(this, msg,
                    "Kopiowanie mapy VAT", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any failure in the connection, query or insert ends here, so no counts are
                // shown.
                MessageBox.Show(this, "Błąd kopiowania mapy VAT: " + ex.Message,
                    "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // -------------------------------------------------------------------
        // MapaStatusow – prawy klik → tylko "Dezaktywuj"
        // Kliknięty wiersz spoza zaznaczenia staje się jedynym wybranym.
        // -------------------------------------------------------------------
        private void radGVMapaStatusow_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right) return;

                // Hit-testing can return a cell or a child element inside it, so the loop climbs
                // through parents until it reaches the enclosing data row element.
                RadElement elTree = this.radGVMapaStatusow.ElementTree.GetElementAtPoint(e.Location);
                GridViewRowInfo klikniety = null;
                while (elTree != null && klikniety == null)
                {
                    if (elTree is GridDataRowElement dr)
                        klikniety = dr.RowInfo;
                    elTree = elTree.Parent;
                }
                // Clicks on headers, empty grid space or anything else not inside a data row open
                // no menu.
                if (klikniety == null) return;

                // Right-clicking inside an existing multi-selection keeps it, so the action
                // applies to all selected rows; otherwise the clicked row replaces the selection.
                if (!this.radGVMapaStatusow.SelectedRows.Contains(klikniety))
                {
                    this.radGVMapaStatusow.ClearSelection();
                    this.radGVMapaStatusow.CurrentRow = klikniety;
                    klikniety.IsSelected = true;
                }
                else
                {
                    this.radGVMapaStatusow.CurrentRow = klikniety;
                }

                // The snapshot is taken now, so the menu action uses the rows selected when the
                // menu opened, even if the selection changes before the item is clicked.
                List<GridViewDataRowInfo> capturedSel =
                    this.radGVMapaStatusow.SelectedRows
                        .OfType<GridViewDataRowInfo>()
                        .ToList();

                // For example, three selected rows give "Dezaktywuj zaznaczone (3)".
                string caption = capturedSel.Count >= 1
                    ? "Dezaktywuj zaznaczone (" + capturedSel.Count + ")"
                    : "Dezaktywuj";

                RadMenuItem dezakt = new RadMenuItem(caption);
                dezakt.Click += (s, ev) =>
                {
                    try
                    {
                        using (subiekt2sklep.model.ralrotro ctx = new subiekt2sklep.model.ralrotro(this.ConnStrEmo))
                        {
                            foreach (GridViewDataRowInfo wiersz in capturedSel)
                            {
                                // Convert.ToString turns a null cell into an empty string, which
                                // is then used as the transaction type to match.
                                string et = Convert.ToString(wiersz.Cells["Status"].Value);
                                // Every AllegroStatuses record of the current setting with this
                                // transaction type is deactivated, so one grid row may cover
                                // several records.
                                var rekordy = ctx.AllegroStatuses
                                    .Where(a => a.KtoryEmo == this.IdUstawienia && a.EmoTransactionType == et)
                                    .ToList();
                                foreach (var sa in rekordy)
                                    sa.IsActive = false;
                            }
                            // A single SaveChanges covers all selected rows, so their changes are
                            // committed together.
                            ctx.SaveChanges();
                        }
                        // Reloads the grid so the deactivated entries reflect the database.
                        this.wczytajKodowaniaStatusow();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Błąd dezaktywacji: " + ex.Message, "Błąd",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                };

                // A new menu is built on each right click.
                RadContextMenu cm = new RadContextMenu();
                cm.Items.Add(dezakt);
                cm.Show(this.radGVMapaStatusow, e.Location);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Błąd: " + ex.Message, "Błąd",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
