/*
 * Extends the sklep_ustawienia settings form with bulk edits on grid rows, request-rate limits and
 * small helpers. A bulk VAT change builds a modal dialog from the DSA "Taks" table, writes the
 * chosen rate to each matching delivery through a ralrotro context on ConnStrEmo, and mirrors it
 * into the grid cells. A right click on dgvPlatnosciSubiekta captures the selected rows and offers
 * a menu that copies each row's payment map to the other types among 1, 2 and 3, then reloads
 * lMaps and the grid. The request-limit helpers pair a per-service default used when loading with
 * a per-service cap applied when reading the control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using emoToolKit.Eksport.Interface.Status;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki
{
  public partial class sklep_ustawienia : RadForm
  {
    /// <summary>
    /// Applies one chosen rate to every given row whose delivery_id is non-zero and matches a
    /// delivery; rows matching nothing are skipped and not counted in the summary. Any exception,
    /// including a failed cast of a cell value, ends the work with an error box.
    /// </summary>
    private void ZmienMasowoStawkaVATDeliveries(List<Telerik.WinControls.UI.GridViewDataRowInfo> rows)
    {
        try
        {
            if (rows == null || rows.Count == 0)
                return;

            // Copies the rate table into a new DataTable with both columns as strings, so the
            // combo's selected value is a string rate and the shared DSA table is not bound to the
            // dialog.
            var tax = new System.Data.DataTable();
            tax.Columns.Add("VAT", typeof(string));
            tax.Columns.Add("description", typeof(string));
            foreach (System.Data.DataRow r in DSA.Tables["Taks"].Rows)
                tax.Rows.Add(new object[] { r["VAT"].ToString(), r["description"].ToString() });

            var dlg = new System.Windows.Forms.Form
            {
                Text = "Zmień stawkę VAT dla zaznaczonych",
                Width = 420,
                Height = 140,
                StartPosition = System.Windows.Forms.FormStartPosition.CenterParent,
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false
            };
            var lbl = new System.Windows.Forms.Label { Text = "Nowa stawka VAT:", Left = 10, Top = 18, Width = 150, };
            var cbx = new System.Windows.Forms.ComboBox { Left = 165, Top = 15, Width = 225, DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, };
            cbx.DataSource = tax; cbx.DisplayMember = "description"; cbx.ValueMember = "VAT";
            // Each button carries a DialogResult, so clicking it closes the modal dialog with that
            // result; AcceptButton and CancelButton map Enter and Esc to them.
            var btnOk = new System.Windows.Forms.Button { Text = "OK", Left = 220, Top = 60, Width = 80, DialogResult = System.Windows.Forms.DialogResult.OK };
            var btnCancel = new System.Windows.Forms.Button { Text = "Anuluj", Left = 310, Top = 60, Width = 80, DialogResult = System.Windows.Forms.DialogResult.Cancel };
            dlg.Controls.AddRange(new System.Windows.Forms.Control[] { lbl, cbx, btnOk, btnCancel });
            dlg.AcceptButton = btnOk; dlg.CancelButton = btnCancel;

            if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;
            // An empty rate table leaves nothing selected, so the method stops here without
            // opening the database.
            string novaStawka = cbx.SelectedValue == null ? null : cbx.SelectedValue.ToString();
            if (string.IsNullOrEmpty(novaStawka))
            {
                System.Windows.Forms.MessageBox.Show(this, "Nie wybrano stawki VAT.", "Informacja",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            int zmienione = 0;
            using (var db = new ralrotro(ConnStrEmo))
            {
                foreach (var row in rows)
                {
                    // A null id becomes 0 and is skipped; a non-null value must be a boxed int or
                    // the cast throws.
                    var dataI = (row.Cells["delivery_id"].Value == null) ? 0 : (int)row.Cells["delivery_id"].Value;
                    if (dataI == 0) continue;

                    var delivery = db.Deliveries.Where(x => x.delivery_Id == dataI).FirstOrDefault();
                    if (delivery != null)
                    {
                        delivery.delivery_TAX = novaStawka;
                        db.SingleUpdate(delivery);
                        zmienione++;
                        // The grid cell changes only after SingleUpdate returns, so the shown rate
                        // follows what was sent.
                        row.Cells["delivery_TAX"].Value = novaStawka;
                    }
                }
            }

            System.Windows.Forms.MessageBox.Show(this, $"Zmieniono stawkę VAT dla {zmienione} wpisów.",
                "Powodzenie", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
        catch (Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(this, "Podczas zmiany wystąpił błąd: " + ex.Message,
                "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }


    private void dgvPlatnosciSubiekta_MouseClick(object sender, MouseEventArgs e)
    {
      // Only right clicks open the menu.
      if (e.Button != MouseButtons.Right) return;

      // Walks up from the element under the cursor through its parents until a data row element is
      // found, so clicks on inner parts of a cell still resolve to the row; headers or empty space
      // end the handler.
      var hit = dgvPlatnosciSubiekta.ElementTree.GetElementAtPoint(e.Location);
      GridViewRowInfo row = null;
      while (hit != null && row == null)
      {
        if (hit is GridDataRowElement gr) row = gr.RowInfo;
        hit = hit.Parent;
      }
      if (row == null) return;

      // A right click outside the current selection replaces it with the clicked row, while a
      // click inside keeps a multi-row selection.
      if (!dgvPlatnosciSubiekta.SelectedRows.Contains(row))
      {
        dgvPlatnosciSubiekta.ClearSelection();
        dgvPlatnosciSubiekta.CurrentRow = row;
        row.IsSelected = true;
      }

      // The selection is copied now, so the menu click acts on these rows even if the selection
      // changes before it.
      var capturedRows = dgvPlatnosciSubiekta.SelectedRows.OfType<GridViewDataRowInfo>().ToList();
      if (capturedRows.Count <= 0) return;

      // For example, three selected rows give the label "Powiel 3 wpisy".
      var menuItem = new RadMenuItem(capturedRows.Count == 1 ? "Powiel wpis" : $"Powiel {capturedRows.Count} wpisy");
      menuItem.Click += (s, ev) => PowielPlatnosciTypy(capturedRows);

      var menu = new RadContextMenu();
      menu.Items.Add(menuItem);
      menu.Show(dgvPlatnosciSubiekta, e.Location);
    }

    /// <summary>
    /// For each source row, creates copies under every other type in 1–3, treating a null type cell
    /// as 1; a row of type 2 yields candidates of types 1 and 3. Only setting, type, payment,
    /// currency and delivery decide whether a candidate already exists; bank account, ERP id and
    /// the other fields do not.
    /// </summary>
    private void PowielPlatnosciTypy(List<GridViewDataRowInfo> sourceRows)
    {
      int[] typy = { 1, 2, 3 };
      int added = 0;
      try
      {
        using (var db = new ralrotro(ConnStrEmo))
        {
          foreach (var row in sourceRows)
          {
            var currentTyp = (row.Cells["pmap_Type"].Value == null) ? 1 : (int)row.Cells["pmap_Type"].Value;
            foreach (var t in typy)
            {
              var nowyTyp = t;
              if (nowyTyp == currentTyp) continue;
              var tmp = new model.PaymentMap
              {
                pmap_Setting = IdUstawienia,
                pmap_Payment = (row.Cells["pmap_Payment"].Value == null) ? (int?)null : (int)row.Cells["pmap_Payment"].Value,
                pmap_Currency = string.IsNullOrEmpty(row.Cells["pmap_Currency"].Value?.ToString()) ? "PLN" : row.Cells["pmap_Currency"].Value.ToString(),
                pmap_ERPId = row.Cells["pmap_ERPId"].Value == null ? 0 : (int)row.Cells["pmap_ERPId"].Value,
                pmap_Type = nowyTyp,
                pmap_Delivery = (row.Cells["pmap_Delivery"].Value == null) ? (int?)null : (int)row.Cells["pmap_Delivery"].Value,
                pmap_BankAccount = row.Cells["pmap_BankAccount"].Value == null ? 0 : (int)row.Cells["pmap_BankAccount"].Value,
                pmap_IsBankingOperation = row.Cells["pmap_IsBankingOperation"].Value != null && (bool)row.Cells["pmap_IsBankingOperation"].Value,
				pmap_AssignmentOfContract = row.Cells["pmap_AssignmentOfContract"].Value == null ? 0 : (int)row.Cells["pmap_AssignmentOfContract"].Value,
				};
				
              var nowyPayment = tmp.pmap_Payment;
              var nowyDelivery = tmp.pmap_Delivery;
              var nowyaCurrency = tmp.pmap_Currency;

              // A candidate whose key is already stored is skipped, so running the action again
              // does not add that key a second time.
              var exists = db.PaymentMaps.Any(x =>
                x.pmap_Setting == IdUstawienia
                && x.pmap_Type == nowyTyp
                && x.pmap_Payment == nowyPayment
                && x.pmap_Currency == nowyaCurrency
                && x.pmap_Delivery == nowyDelivery);

              if (exists)
                continue;

              db.SingleInsert(tmp);
              added++;
            }
          }
        }

        // A fresh context reloads all maps of this setting into lMaps before the grid is reloaded.
        using (var db = new ralrotro(ConnStrEmo))
          lMaps = db.PaymentMaps.Where(x => x.pmap_Setting == IdUstawienia).ToList();

        ZaladujGridaPlatnosci();

        MessageBox.Show(this, $"Powielono wybrane wpisy na {added} wpisów.", "Informacja",
          MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, "Podczas zmiany wystąpił błąd: " + ex.Message, "Błąd",
          MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Cap by service type: 150 for allegro and allegroSandbox, 100 for shoper and demoShoper; 0
    /// means no cap and is also returned when uWebserwis is null.
    /// </summary>
    private int MaxRequestsPerMinuteGorny()
    {
      if (uWebserwis == null)
        return 0;
      if (uWebserwis.typWebserwisu == "allegro" || uWebserwis.typWebserwisu == "allegroSandbox")
        return 150;
      if (uWebserwis.typWebserwisu == "shoper" || uWebserwis.typWebserwisu == "demoShoper")
        return 100;
      return 0;
    }

    /// <summary>
    /// Default used when no positive limit is saved: 50 for the PrestaShop types, 100 for the
    /// ioBiznes types, otherwise 0.
    /// </summary>
    private int MaxRequestsPerMinuteDomyslny()
    {
      if (uWebserwis == null)
        return 0;
      if (uWebserwis.typWebserwisu == "prestaShop" || uWebserwis.typWebserwisu == "demoPrestaShop")
        return 50;
      if (uWebserwis.typWebserwisu == "ioBiznes" || uWebserwis.typWebserwisu == "demoIoBiznes")
        return 100;
      return 0;
    }

    /// <summary>
    /// Takes the saved limit if positive, else the service default, then clamps it into the
    /// control's Minimum..Maximum. Example: saved 0 on prestaShop gives 50; a default of 0 becomes
    /// the control's Minimum.
    /// </summary>
    private void UstawMaxRequestsPerMinute(int zapisana)
    {
      var value = zapisana > 0 ? zapisana : MaxRequestsPerMinuteDomyslny();
      if (value < nUpDMaxRequestsPerMinute.Minimum)
        value = (int)nUpDMaxRequestsPerMinute.Minimum;
      if (value > nUpDMaxRequestsPerMinute.Maximum)
        value = (int)nUpDMaxRequestsPerMinute.Maximum;
      nUpDMaxRequestsPerMinute.Value = value;
    }

    /// <summary>
    /// Caps the control value at the service's upper bound and writes the cap back, so the control
    /// shows what is returned. Example: 200 on allegro returns 150; with a cap of 0 any value
    /// passes unchanged.
    /// </summary>
    private int MaxRequestsPerMinuteZKontrolki()
    {
      var value = (int)nUpDMaxRequestsPerMinute.Value;
      var max = MaxRequestsPerMinuteGorny();
      if (max > 0 && value > max)
      {
        value = max;
        nUpDMaxRequestsPerMinute.Value = value;
      }

      return value;
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Maps one selected option to a settings record bound to this shop by IdUstawienia; the record
    /// is only built here, not saved.
    /// </summary>
    private sklepy_ustawienia UtworzUstawienie(ZaznaczoneOpcje opcja)
    {
      return new sklepy_ustawienia()
      {
        su_Name = opcja.Nazwa,
        su_Path = opcja.Sciezka,
        su_Sklep = IdUstawienia,
        su_Value = opcja.Wartosc
      };
    }

    /// <summary>
    /// A delivery map counts as present in the shop when its dm_ShopSKU equals the string form of
    /// some shop delivery Id; a null SKU never counts.
    /// </summary>
    private bool CzyDostawaWSklepie(DeliveryMap sd) => sd.dm_ShopSKU != null && lShopDeliveries.Any(d => d.Id.ToString() == sd.dm_ShopSKU);

    private void UruchomOczekujaceInstalacjeB2B()
    {
      // The installs run on the calling thread; only the summary box goes through Invoke to the
      // form's thread, and an empty message list shows nothing.
      var b2bMsgs = Helpers.B2bSecondaryInstanceExecutor.RunPendingInstalls(ConnStrEmo, evLog, uProdukty.ErrorLogCmd);
      if (b2bMsgs.Count > 0)
      {
        try
        {
          Invoke(new MethodInvoker(() =>
          {
            // The icon becomes a warning when any message contains "nieudana"; exceptions from
            // Invoke, such as on a disposed form, are ignored.
            System.Windows.Forms.MessageBox.Show(
              this,
              string.Join("\n", b2bMsgs),
              "Instalacja B2B",
              MessageBoxButtons.OK,
              b2bMsgs.Any(m => m.Contains("nieudana")) ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
          }));
        }
        catch { }
      }
    }

    /// <summary>
    /// Both predicates keep only records that belong to the current setting IdUstawienia.
    /// </summary>
    private bool CzyFlagaStatusuUstawienia(statusy_flaga a) => a.sf_UstawieniaId == IdUstawienia;
        private bool CzyFlagaWejsciaUstawienia(flaga_wejscie a) => a.flagw_Sklep == IdUstawienia;
  }
}
