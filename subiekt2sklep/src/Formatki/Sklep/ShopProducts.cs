/*
 * Shows the produkty_sklep rows that belong to one shop setting in a grid and lets the user delete
 * the ticked ones. Loading and deleting each run on their own BackgroundWorker. The form's Load
 * event starts bwLoad, and when it completes it binds lShopProducts to the grid and stops the
 * spinner. Delete or F8, after a confirmation, starts bwDel, which bulk-deletes the ticked rows
 * and then starts bwLoad again so the grid is rebuilt from the database. The key handler starts
 * nothing while either worker is busy.
 */
using bralaVik.Helpers;
using emoToolKit.Eksport.Interface.Status;
using Microsoft.Win32;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Z.BulkOperations;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class ShopProducts : RadForm
    {
        string ConnStrEmo;
        /// <summary>
        /// Filters the loaded rows by psk_Sklep.
        /// </summary>
        int IdUstawienia;
        /// <summary>
        /// Both workers write their exceptions through evLog, and nothing in this class assigns it.
        /// </summary>
        EventLogHelper _evLog;
        public EventLogHelper evLog { get { return _evLog; } set { _evLog = value; } }

        /// <summary>
        /// Shared state: bwLoad replaces this list, while the grid, bwDel and the key handler read
        /// its Mark flags.
        /// </summary>
        List<ViewModelShopProducts> lShopProducts;
        List<ShopStatus> lTypes;

        public ShopProducts(string connStrEmo, int idUstawienia)
        {
            lShopProducts = new List<ViewModelShopProducts>();
            // Lookup for the Typ combo column. Ids 1, 2 and 3 are exactly the values bwLoad
            // computes for Typ.
            lTypes = new List<ShopStatus>
            {
                new ShopStatus{ Id = 1, Name = "Nieopublikowany" },
                new ShopStatus{ Id = 2, Name = "Opublikowany" },
                new ShopStatus{ Id = 3, Name = "Szkic" }
            }; 
            InitializeComponent();
            ConnStrEmo = connStrEmo;
            IdUstawienia = idUstawienia;
        }

        private void ShopProducts_Load(object sender, EventArgs e)
        {
            // Ties the spinner to the grid before starting it. The delete path sets the same
            // association.
            radWaitingBar1.AssociatedControl = dGVrap;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        private void bwLoad_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // On any exception only the message is logged, and lShopProducts keeps its previous
            // contents, which the completion handler then binds again.
            try
            {
                // A new context is opened for each run.
                using (ralrotro bd = new ralrotro(ConnStrEmo))
                {
                    // Replacing the whole list means every row comes back unticked. For Typ,
                    // psk_Wirtualny above zero gives 3, otherwise psk_Atrybut above zero gives 2,
                    // otherwise 1. A null compares as false, so Wirtualny null with Atrybut 7
                    // gives 2, and both null gives 1.
                    lShopProducts = bd.produkty_sklep
                        .Where(x => x.psk_Sklep == IdUstawienia)
                        .Select(x => new ViewModelShopProducts
                        {
                            psk_Kod = x.psk_Kod,
                            psk_Nazwa = x.psk_Nazwa,
                            psk_Sklep = x.psk_Sklep,
                            psk_Id = x.psk_Id,
                            psk_Produkt = x.psk_Produkt,
                            psk_Cena = x.psk_Cena,
                            Mark = false,
                            psk_Atrybut = x.psk_Atrybut,
                            psk_IdSklepu = x.psk_IdSklepu,
                            psk_Modyfikacja = x.psk_Modyfikacja,
                            psk_Paczka = x.psk_Paczka,
                            psk_Ilosc = x.psk_Ilosc,
                            psk_Wirtualny = x.psk_Wirtualny,
                            Typ = (x.psk_Wirtualny > (int?)0) ? 3 : (x.psk_Atrybut > (long?)0 ? 2 : 1)
                        })
                        .ToList();
                }
            }
            catch (Exception ex) { evLog.WriteEntry(System.Reflection.MethodInfo.GetCurrentMethod().Name + "\n" + ex.Message, EventLogEntryType.Error); }
        }

        private void bwLoad_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork, including after a logged failure. The combo
            // shows the lTypes Name whose Id equals each row's Typ.
            GridViewComboBoxColumn cboType = dGVrap.Columns["Typ"] as GridViewComboBoxColumn;
            cboType.DataSource = lTypes;
            cboType.DisplayMember = "Name";
            cboType.ValueMember = "Id";
            // The grid works on the same view-model objects, so ticking the Mark check box changes
            // what bwDel later reads.
            dGVrap.DataSource = lShopProducts;
            dGVrap.BestFitColumns();
            radWaitingBar1.StopWaiting();
        }

        private void bwDel_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                using (ralrotro bd = new ralrotro(ConnStrEmo))
                {
                    // The entities are rebuilt from the view-model rows rather than loaded from
                    // the database, and only rows with Mark set are included.
                    List<produkty_sklep> xRemove = new List<produkty_sklep>();
                    lShopProducts.Where(x => x.Mark).ToList().ForEach(x =>
                    {
                        xRemove.Add(new produkty_sklep
                        {
                            psk_Atrybut = x.psk_Atrybut,
                            psk_Cena = x.psk_Cena,
                            psk_Dystrybutor = x.psk_Dystrybutor,
                            psk_Id = x.psk_Id,
                            psk_IdSklepu = x.psk_IdSklepu,
                            psk_Ilosc = x.psk_Ilosc,
                            psk_Kod = x.psk_Kod,
                            psk_Modyfikacja = x.psk_Modyfikacja,
                            psk_Nazwa = x.psk_Nazwa,
                            psk_Paczka = x.psk_Paczka,
                            psk_Produkt = x.psk_Produkt,
                            psk_Sklep = x.psk_Sklep,
                            psk_Sparowany = x.psk_Sparowany,
                            psk_Status = x.psk_Status,
                            psk_SymbolSklepu = x.psk_SymbolSklepu,
                            psk_Wirtualny = x.psk_Wirtualny
                        });
                    });
                    // Deletes the rebuilt entities in batches of 1000. For example, 1500 ticked
                    // rows are sent as 1000 and then 500.
                    bd.BulkDelete(xRemove, x => x.BatchSize = 1000);
                }
            }
            catch (Exception ex) { evLog.WriteEntry(System.Reflection.MethodInfo.GetCurrentMethod().Name + "\n" + ex.Message, EventLogEntryType.Error); }
        }

        private void bwDel_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The spinner started for the delete is still running here. The reload rebuilds the
            // list from the database, which also clears every tick.
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        private void dGVrap_KeyDown(object sender, KeyEventArgs e)
        {
            // F8 and Delete both start the same deletion path.
            if(e.KeyCode == Keys.F8 || e.KeyCode == Keys.Delete)
            {
                if (!bwDel.IsBusy && !bwLoad.IsBusy)
                {
                    // A delete or reload already in progress blocks a new one, and with nothing ticked the
                    // user only gets a warning.
                    if (lShopProducts.Where(x => x.Mark).Count() > 0)
                    {
                        // Only an explicit Yes starts bwDel, and the spinner is attached and
                        // started before it runs.
                        if (MessageBox.Show("Czy na pewno chcesz usunąć wszystkie zaznaczne pozycje?", "Usunąć zaznaczone pozycje?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            radWaitingBar1.AssociatedControl = dGVrap;
                            radWaitingBar1.StartWaiting();
                            bwDel.RunWorkerAsync();
                        }
                    }
                    else
                        MessageBox.Show("Aby usunąć wpis z wykazu, musisz go zaznaczyć :-) ", "Nie zaznaczono żadnego wpisu do usunięcia...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
    }
}
