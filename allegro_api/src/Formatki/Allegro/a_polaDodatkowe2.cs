/*
 * Lists the additional fields of one category in a grid and saves edits to the database as soon as
 * a row changes. On load a background worker builds a category object from the factory, fetches
 * the fields for Kategoria and stores them in lAdditionalField and ErrMsg; the completion handler
 * then binds the grid or shows the error. Kategoria and uAllegro must be set before the form is
 * shown, because the worker reads them. Closing is refused while the worker is still running.
 */
using allegro_api.Models;
using allegro_api.obiekty.Allegro;
using allegro_api.obiekty.Interfejs;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using Z.EntityFramework.Extensions;

namespace allegro_api.Formatki.Allegro
{
    public partial class a_polaDodatkowe2 : RadForm
    {
        public string Kategoria { get; set; }
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        public EventLogHelper evLog { get; set; }
        public string ErrMsg { get; private set; }
        /// <summary>
        /// Filled on the worker thread and bound to the grid only after the worker completes.
        /// </summary>
        List<AdditionalField> lAdditionalField = new List<AdditionalField>();

        private readonly string ConnEmoStr;
        private readonly string AppName;
        private readonly int IdUstawienia;

        /// <summary>
        /// Only the settings id, connection string and app name come through here; Kategoria,
        /// uAllegro and evLog are set through properties.
        /// </summary>
        public a_polaDodatkowe2(int idUstawienia, string connEmoStr, string appName)
        {
            InitializeComponent();
            this.ConnEmoStr = connEmoStr;
            this.AppName = appName;
            this.IdUstawienia = idUstawienia;
        }

        private void a_polaDodatkowe2_Load(object sender, EventArgs e)
        {
            // Ties the spinner to the grid panel so it shows over it while loading.
            this.radWaitingBar1.AssociatedControl = this.panel1;
            this.radWaitingBar1.StartWaiting();
            this.bwLoad.RunWorkerAsync();
        }

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // An empty ErrMsg is how the completion handler tells that loading succeeded.
            ErrMsg = string.Empty;

            try
            {
                // Get the category fields
                IAukcjeKategorie kategorie = Fabryka.WybierzKategorie(uAllegro.Program);

                kategorie.AppName = AppName;
                kategorie.Login = uAllegro.User;
                kategorie.IdUstawienia = IdUstawienia;
                kategorie.ConnStrEmo = ConnEmoStr;
                kategorie.uAllegro = uAllegro;

                // The call is given a list holding just this one category, with null as the second
                // argument.
                this.lAdditionalField = kategorie.PobierzPolaKat(new List<string>() { Kategoria }, null);
            }
            catch (Exception ex)
            {
                // The exception is caught here, so the completion handler sees the failure through
                // ErrMsg rather than e.Error.
                ErrMsg = "Błąd przy ładowaniu pol dodatkowych. Opis:" + ex.Message;
            }
        }

        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the grid stays unbound and only a message box is shown.
            if (ErrMsg == string.Empty)
            {
                this.dgPolaDod.DataSource = lAdditionalField;

                foreach (GridViewDataColumn dataColumn in this.dgPolaDod.Columns)
                {
                    // Only the active, PN and producer flags stay editable; every other column,
                    // including any the binding adds, is set read-only.
                    if (dataColumn.Name == "Aktywne" || dataColumn.Name == "PN" || dataColumn.Name == "Producer")
                    {
                        dataColumn.ReadOnly = false;
                    }
                    else
                    {
                        dataColumn.ReadOnly = true;
                    }

                    // Columns named Type or Kategoria are hidden.
                    if (dataColumn.Name == "Type" || dataColumn.Name == "Kategoria")
                    {
                        dataColumn.IsVisible = false;
                    }
                }

                this.radWaitingBar1.StopWaiting();
            }
            else
            {
                MessageBox.Show(ErrMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void a_polaDodatkowe2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.bwLoad != null)
            {
                if (this.bwLoad.IsBusy)
                {
                    // Closing is cancelled while loading, so the worker never finishes against a
                    // closed form.
                    e.Cancel = true;
                    MessageBox.Show(this, "Proszę o chwilę cierpliwości. Program pracuje w tle.", "Proszę o chwilkę ...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void dgPolaDod_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            // Only the first changed row is saved.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo newRow = e.NewItems[0] as GridViewDataRowInfo;
                    if (newRow != null)
                    {
                        // Empty cells count as 0 or false.
                        int Id = newRow.Cells["Id"].Value == null ? 0 : (int)newRow.Cells["Id"].Value;
                        bool Aktywne = (newRow.Cells["Aktywne"].Value != null) && (bool)newRow.Cells["Aktywne"].Value;
                        bool PN = (newRow.Cells["PN"].Value != null) && (bool)newRow.Cells["PN"].Value;
                        bool Producer = (newRow.Cells["Producer"].Value != null) && (bool)newRow.Cells["Producer"].Value;

                        using (AllegroContext m_Context = new AllegroContext(this.ConnEmoStr))
                        {
                            allegro_pola_dodatkowe pole = m_Context.allegro_pola_dodatkowe.Where(a => a.pd_Id == Id).FirstOrDefault();
                            if (pole != null)
                            {
                                pole.pd_PN = PN;
                                pole.pd_Producer = Producer;

                                // Required fields cannot be deactivated: unchecking Aktywne on a
                                // field whose pd_Required is true stores true and sets the cell
                                // back to checked.
                                if (pole.pd_Required.GetValueOrDefault())
                                {
                                    pole.pd_Aktywne = true;
                                    newRow.Cells["Aktywne"].Value = true;
                                }
                                else
                                {
                                    pole.pd_Aktywne = Aktywne;
                                }

                                pole.pd_Modyfikacja = DateTime.Now;
                                // Only this one field's record is written per edit, stamped with
                                // the current time.
                                m_Context.SingleUpdate(pole);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Save errors are written only to the event log, and only when evLog is set;
                    // the user sees no message.
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("Błąd przy zmianie pol dodatkowych allegro. Opis: " + ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }
    }
}
