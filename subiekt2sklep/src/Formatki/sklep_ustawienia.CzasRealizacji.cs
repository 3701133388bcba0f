/*
 * Keeps a shop setting's list of delivery-time entries and the controls that depend on it. When
 * the webservice type matches one of two looked-up values, entries are read from the local
 * database as they are. Otherwise the shop's statuses are fetched and upserted first, then read
 * back. Background workers run the loading and the bulk deletion, and their completion handlers
 * re-enable buttons, refresh the availability view and bind combo boxes. Checkbox handlers enable,
 * disable and clear dependent options, and a rotation grid is bound to warehouse and table
 * lookups.
 */
using lormeVan.Get;
using System.ComponentModel;
using System.Data.Entity;
using subiekt2sklep.model;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface.GetDane;
using emoToolKit.Eksport.Interface.Status;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using Telerik.WinControls.UI;
using System.Windows.Forms;
namespace subiekt2sklep.Formatki
{
  public partial class sklep_ustawienia : RadForm
  {
    /// <summary>
    /// Fills lAvailability with the rows whose scr_Sklep equals IdUstawienia, then gives each list
    /// field its own new List over the same entity objects. Each control can then bind to a
    /// separate list instance. On an exception the fields keep whatever they held before, and the
    /// error is only logged.
    /// </summary>
    private void LadowanieWebCzasuRealizacji()
    {
      string str = Teksty.Pobierz(-533091536 ^ -532963582);
      string str2 = Teksty.Pobierz(1080738299 ^ 1080732721);
      try
      {
        // This branch only reads existing rows and sends nothing to the shop.
        if (this.uWebserwis.typWebserwisu == str || this.uWebserwis.typWebserwisu == str2)
        {
          using (ralrotro ralrotro = new ralrotro(this.ConnStrEmo))
          {
            this.lAvailability = ralrotro.sl_czas_realizacji.Where(x => x.scr_Sklep == this.IdUstawienia).ToList<sl_czas_realizacji>();
            this.lAvailabilityCB = new List<sl_czas_realizacji>((IEnumerable<sl_czas_realizacji>)this.lAvailability);
            this.lAvailabilityCB2 = new List<sl_czas_realizacji>((IEnumerable<sl_czas_realizacji>)this.lAvailability);
            this.lAvailabilityG = new List<sl_czas_realizacji>((IEnumerable<sl_czas_realizacji>)this.lAvailability);
            this.lAvailabilityG2 = new List<sl_czas_realizacji>((IEnumerable<sl_czas_realizacji>)this.lAvailability);
            this.lAvailabilityG3 = new List<sl_czas_realizacji>((IEnumerable<sl_czas_realizacji>)this.lAvailability);
          }
        }
        else
        {
          // The IGetDane argument is passed as null. The webservice type that statusy reports is
          // copied into TypWebserwisu.
          emoToolKit.Eksport.statusy statusy = new emoToolKit.Eksport.statusy(Teksty.Pobierz(473096285 ^ -2070245686 ^ -1733789903), this.IdUstawienia, this.uWebserwis, this.uProdukty, this.ConnStrEmo, (IGetDane)null);
          this.TypWebserwisu = statusy.Webserwis;
          List<ShopStatus> lista = statusy.GETczasRealizacji();
          using (ralrotro ralrotro = new ralrotro(this.ConnStrEmo))
          {
            foreach (ShopStatus dr in lista)
            {
              // Upserts by the pair (scr_Sklep, scr_SklepId). For example, if the shop returns Id
              // 5 and this setting has no row with scr_SklepId 5, a row is inserted with scr_Hour
              // 0. If the row exists, only its name is refreshed, so an hour set earlier is kept.
              sl_czas_realizacji czasRealizacji = ralrotro.sl_czas_realizacji.Where(x => x.scr_Sklep == this.IdUstawienia && x.scr_SklepId == dr.Id).FirstOrDefault<sl_czas_realizacji>();
              if (czasRealizacji == null)
                ((DbContext)ralrotro).SingleInsert<sl_czas_realizacji>(new sl_czas_realizacji()
                {
                  scr_Sklep = new int?(this.IdUstawienia),
                  scr_SklepId = new int?(dr.Id),
                  scr_Nazwa = dr.Name,
                  scr_Hour = 0
                });
              else
              {
                czasRealizacji.scr_Nazwa = dr.Name;
                ((DbContext)ralrotro).SingleUpdate<sl_czas_realizacji>(czasRealizacji);
              }
            }
            // Reads back from the table rather than using the fetched list. Rows for this setting
            // whose shop Id was not returned this time are still included.
            this.lAvailability = ralrotro.sl_czas_realizacji.Where(x => x.scr_Sklep == this.IdUstawienia).ToList<sl_czas_realizacji>();
            this.lAvailabilityCB = new List<sl_czas_realizacji>((IEnumerable<sl_czas_realizacji>)this.lAvailability);
            this.lAvailabilityCB2 = new List<sl_czas_realizacji>((IEnumerable<sl_czas_realizacji>)this.lAvailability);
            this.lAvailabilityG = new List<sl_czas_realizacji>((IEnumerable<sl_czas_realizacji>)this.lAvailability);
            this.lAvailabilityG2 = new List<sl_czas_realizacji>((IEnumerable<sl_czas_realizacji>)this.lAvailability);
          }
        }
      }
      catch (Exception ex)
      {
        // The event log is optional, so with evLog null the failure passes silently.
        if (this.evLog != null)
          this.evLog.WriteEntry(Teksty.Pobierz(1110435163 >> 1 ^ 554903679) + ex.Message, EventLogEntryType.Error);
      }
    }

    /// <summary>
    /// The button stays disabled until bWUsunCzasRealizacji_RunWorkerCompleted re-enables it, which
    /// keeps RunWorkerAsync from being called while that worker is busy.
    /// </summary>
    private void butUsunCzasRealizacji_Click_1(object sender, EventArgs e)
    {
      this.butUsunCzasRealizacji.Enabled = false;
      this.bWUsunCzasRealizacji.RunWorkerAsync();
    }

    /// <summary>
    /// Runs on the worker thread. With no entries it returns before touching DSA, so the previously
    /// loaded table stays in place.
    /// </summary>
    private void bWCzasRealizacji_DoWork(object sender, DoWorkEventArgs e)
    {
      this.LadowanieWebCzasuRealizacji();
      if (this.lAvailability.Count <= 0)
        return;
      using (SqlConnection conn = new SqlConnection(Form1.GetConnStr(10)))
      {
        conn.Open();
        lormeVan.Get.Ustawienia.IUstawienia ustawienia = Fabryka.GetUstawienia(this.IdProgramu, this.ConnStr, this.ConnStrEmo);
        ustawienia.IdUstawienia = this.IdUstawienia;
        ustawienia.Conn = conn;
        // Any table already present under the looked-up name is removed before the freshly loaded
        // one is added.
        if (this.ExistsTable(Teksty.Pobierz(667917889 ^ 667623813)))
          this.DSA.Tables.Remove(Teksty.Pobierz(~987773777 ^ -988054678));
        this.DSA.Tables.Add(ustawienia.LadowanieCzasDostepnosc(true));
        ustawienia.Dispose();
      }
    }

    /// <summary>
    /// Runs on the UI thread after the load worker. The combo boxes are rebound only when entries
    /// exist; otherwise they keep their earlier source.
    /// </summary>
    private void bWCzasRealizacji_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      this.butZaladujCzasRealizacji.Enabled = true;
      this.ZaladujCzasDostepnosci();
      if (this.lAvailability.Count > 0)
      {
        this.cbProdDostCzas.DataSource = this.lAvailabilityCB;
        this.cbProdDostCzas.DisplayMember = Teksty.Pobierz(2008260996 ^ 2008506670);
        this.cbProdDostCzas.ValueMember = Teksty.Pobierz(-1008662170 ^ -1008345228);
        this.cbProdDostCzas.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbProdNieCzas.DataSource = this.lAvailabilityCB2;
        this.cbProdNieCzas.DisplayMember = Teksty.Pobierz(1595347558 ^ 1595134668);
        this.cbProdNieCzas.ValueMember = Teksty.Pobierz(-408802824 << 6 ^ -393304046);
        this.cbProdNieCzas.DropDownStyle = ComboBoxStyle.DropDownList;
      }
      // The saved selections are strings. int.TryParse leaves result at 0 when parsing fails, so
      // "7" selects value 7, while an empty or non-numeric string selects value 0. result is
      // reused because each TryParse overwrites it.
      int result = 0;
      int.TryParse(this.uProdukty.cbProdDostCzas, out result);
      this.cbProdDostCzas.SelectedValue = result;
      int.TryParse(this.uProdukty.cbProdNieCzas, out result);
      this.cbProdNieCzas.SelectedValue = result;
    }

    /// <summary>
    /// The boolean from UsunCzasRealizacji is not passed on, so a failure shows up only through
    /// ErrMsg.
    /// </summary>
    private void bWUsunCzasRealizacji_DoWork(object sender, DoWorkEventArgs e)
    {
      this.UsunCzasRealizacji();
    }

    /// <summary>
    /// Loads every czas_realizacji row for this setting and removes them in one bulk delete. Any
    /// exception stores its message in ErrMsg and makes the result false.
    /// </summary>
    private bool UsunCzasRealizacji()
    {
      bool usunieto = true;
      try
      {
        using (ralrotro ralrotro = new ralrotro(this.ConnStrEmo))
        {
          List<czas_realizacji> list = ralrotro.czas_realizacji.Where(x => x.czasr_Sklep == this.IdUstawienia).ToList<czas_realizacji>();
          ((DbContext)ralrotro).BulkDelete<czas_realizacji>((IEnumerable<czas_realizacji>)list);
        }
      }
      catch (Exception ex)
      {
        this.ErrMsg = ex.Message;
        usunieto = false;
      }
      return usunieto;
    }

    /// <summary>
    /// Re-enables the button and reloads the view whether or not the deletion succeeded.
    /// </summary>
    private void bWUsunCzasRealizacji_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      this.butUsunCzasRealizacji.Enabled = true;
      this.ZaladujCzasDostepnosci();
    }

    /// <summary>
    /// Turning the option on disables and clears four warehouse options, forces chkMMPrzezSfera on
    /// while locking it, and unlocks the two sub-options. Turning it off re-enables the four
    /// options without restoring their earlier checks.
    /// </summary>
    private void chkMM_CheckedChanged(object sender, EventArgs e)
    {
      if (this.chkMM.Checked)
      {
        ((Control)this.chkOrderMultiWarehouse).Enabled = false;
        this.chkOrderMultiWarehouse.Checked = false;
        ((Control)this.chkPodmienMagazyn).Enabled = false;
        this.chkPodmienMagazyn.Checked = false;
        ((Control)this.chkUwzglednijRezerwacjePrzyPodmianie).Enabled = false;
        this.chkUwzglednijRezerwacjePrzyPodmianie.Checked = false;
        ((Control)this.chkGroupOrders).Enabled = false;
        this.chkGroupOrders.Checked = false;
        ((Control)this.chkMMPrzezSfera).Enabled = false;
        this.chkMMPrzezSfera.Checked = true;
        ((Control)this.chkMMOneToOne).Enabled = true;
        ((Control)this.chkMMDoNotExplodeBundle).Enabled = true;
      }
      else
      {
        ((Control)this.chkOrderMultiWarehouse).Enabled = true;
        ((Control)this.chkPodmienMagazyn).Enabled = true;
        ((Control)this.chkUwzglednijRezerwacjePrzyPodmianie).Enabled = true;
        ((Control)this.chkGroupOrders).Enabled = true;
        // Turning the option off clears chkMMPrzezSfera and chkMMOneToOne. chkMMDoNotExplodeBundle
        // is only disabled and keeps its checked state.
        this.chkMMPrzezSfera.Checked = false;
        ((Control)this.chkMMPrzezSfera).Enabled = false;
        ((Control)this.chkMMOneToOne).Enabled = false;
        this.chkMMOneToOne.Checked = false;
        ((Control)this.chkMMDoNotExplodeBundle).Enabled = false;
      }
    }

    /// <summary>
    /// The handler of chkRozbijSkladniki is detached so that changing it here does not trigger its
    /// own logic, and it is reattached at the end. If it was not attached, the removal does nothing
    /// and the final line attaches it.
    /// </summary>
    private void chkMontazKompletow_CheckedChanged(object sender, EventArgs e)
    {
      ((RadToggleButton)this.chkRozbijSkladniki).CheckStateChanged -= new EventHandler(this.chkRozbijSkladniki_CheckedChanged);
      if (this.chkMontazKompletow.Checked)
      {
        this.chkRozbijSkladniki.Checked = false;
        ((Control)this.chkRozbijSkladniki).Enabled = false;
        ((Control)this.chkMKompletowPodKonfig).Enabled = true;
        ((Control)this.chkMKompletowSpozaZam).Enabled = true;
      }
      else
      {
        ((Control)this.chkRozbijSkladniki).Enabled = true;
        // With assembly off, both sub-options are cleared as well as disabled, so no hidden
        // checked value remains.
        this.chkMKompletowPodKonfig.Checked = false;
        ((Control)this.chkMKompletowPodKonfig).Enabled = false;
        this.chkMKompletowSpozaZam.Checked = false;
        ((Control)this.chkMKompletowSpozaZam).Enabled = false;
      }
      ((RadToggleButton)this.chkRozbijSkladniki).CheckStateChanged += new EventHandler(this.chkRozbijSkladniki_CheckedChanged);
    }

    /// <summary>
    /// Binds one combo column to lWarehouses and another to the default view of a table in DSA,
    /// then sets lRotMaps as the grid's rows. The columns are found by name.
    /// </summary>
    private void ZaladujGridaRotacji()
    {
      try
      {
        GridViewComboBoxColumn columnByName1 = this.dgvRotacja.Columns[Teksty.Pobierz(2033471087 ^ 2033227045)] as GridViewComboBoxColumn;
        columnByName1.DataSource = new BindingSource(this.lWarehouses, null);
        columnByName1.DisplayMember = Teksty.Pobierz(216684636 ^ 216678520);
        columnByName1.ValueMember = Teksty.Pobierz(1110435163 >> 1 ^ 555213085);
        GridViewComboBoxColumn columnByName2 = this.dgvRotacja.Columns[Teksty.Pobierz(-1965716915 ^ -1965993675)] as GridViewComboBoxColumn;
        // If this table is not in DSA, the lookup fails and the catch block handles it.
        columnByName2.DataSource = new BindingSource(this.DSA.Tables[Teksty.Pobierz(371107984 ^ 370832156)].DefaultView, null);
        columnByName2.DisplayMember = Teksty.Pobierz(-1965716915 ^ -1965579855);
        columnByName2.ValueMember = Teksty.Pobierz(1707421300 ^ 1707425220);
        this.dgvRotacja.DataSource = this.lRotMaps;
      }
      catch (Exception ex)
      {
        if (this.evLog != null)
          this.evLog.WriteEntry(Teksty.Pobierz(-290642341 ^ -290849297) + ex.Message, EventLogEntryType.Error);
        // The message box is shown even when no event log is set, so the user always sees the
        // failure.
        MessageBox.Show(string.Format(Teksty.Pobierz(unchecked(-986062092 - 2144366540) ^ 1164816170), (object)ex.Message), Teksty.Pobierz(-65277589 ^ -65280151), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
  }
}
