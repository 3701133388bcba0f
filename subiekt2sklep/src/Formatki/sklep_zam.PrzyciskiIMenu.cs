/*
 * Lets the user export the checked orders in the background, check or uncheck every order, and
 * clear stored processing records so that orders are loaded again. The export runs on bWexport.
 * Its progress handler turns a count of processed documents into a percentage of lOrders. The
 * completion handler either shows a report or closes the form when it runs in background mode
 * (wTle). Loading is restarted through bWload after processing rows or order records are deleted.
 * RemoveCurrentOrders clears the Documents_Processing marks for the loaded orders whenever the
 * form closes while no worker is busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using valroDex;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using Newtonsoft.Json;
using subiekt2sklep.Helpers;
using EventLogHelper = bralaVik.Helpers.EventLogHelper;
using subiekt2sklep.model;
using HtmlAgilityPack;
using Telerik.WinControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Policy;
using zamowienia = subiekt2sklep.model.zamowienia;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_zam : Telerik.WinControls.UI.RadForm
    {
        //funkcje dodawania zamówień

        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;

            decimal wartBar = 0;
            int iloscDok = lOrders.Count();
            if (iloscDok > 0)
            {
                // ProgressPercentage is read as the number of documents processed so far, not as a
                // percentage, so it is divided by the order count. For example, 3 of 12 gives 3 /
                // 12 * 100 = 25.00%. With no orders the caption is not updated, which avoids a
                // division by zero.
                wartBar = System.Math.Round((decimal)e.ProgressPercentage / (decimal)iloscDok * 100, 2);
                radWaitingBar1.Text = $"Wysyłanie zamówień - ({wartBar}%)";
            }
        }
        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the form is gone, and touching its controls then would
            // throw.
            if (IsDisposed || Disposing) return;

            // In interactive mode the report form gets the collected Debugs and showReport data
            // and becomes a child of the same MDI parent. The grid is then emptied so that
            // exported orders are not shown again.
            if (!wTle)
            {
                var report = new subiekt2sklep.Formatki.sklep_rap();
                report.MdiParent = this.MdiParent;
                report.lDebugs = Debugs;
                report.xOrders = this.showReport;
                report.Show();

                dGVzam.DataSource = null;
                dGVzam.Rows.Clear();
            }
            
            butExport.Enabled = true;
            butPrzerwa.Enabled = false;
            // In background mode nothing is shown, and the form closes itself once the export
            // ends.
            if (wTle)
            {
                this.Close();
            }
            radWaitingBar1.StopWaiting();
            radWaitingBar1.Visible = false;

        }
        private void butPrzerwa_Click(object sender, EventArgs e)
        {
            przerwij = true;
            // CancelAsync only raises a cancellation request, so the export stops only where the
            // worker code checks it or the przerwij flag.
            bWexport.CancelAsync();
        }
        
        private void butExport_Click(object sender, EventArgs e)
        {
            // Export starts only when at least one row has Import checked and no export is
            // running. In every other case the informational message is shown.
            if (showOrder.Where(w => w.Import).Count() > 0 && !bWexport.IsBusy)
            {
                butExport.Enabled = false;
                butPrzerwa.Enabled = true;

                radWaitingBar1.AssociatedControl = dGVzam;
                radWaitingBar1.StartWaiting();
                bWexport.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Nie zaznaczono żadnego zamównienia do importu", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// zcahec tylko w przypadku wyszukania zamowienia
        /// </summary>
        public static List<MarketPlace> GetMyPlaces(List<int> input, int IdUstawienia, EventLogHelper evLog, string ConnStrEmo, bool getAll = false)
        {
            // Starts as an empty list, so on a null or empty input, or on a database error,
            // callers get an empty list instead of null.
            var marketPlaces = new List<MarketPlace>();
            try
            {
                using (var contextSubiekt2Sklep = new ralrotro(ConnStrEmo))
                {

                    // With getAll every marketplace of the given setting is returned and input is
                    // ignored. Otherwise only those whose Id is in input are returned, for example
                    // input {2,5} returns at most the marketplaces with Id 2 and 5 for that
                    // setting.
                    if (getAll)
                    {
                        marketPlaces = contextSubiekt2Sklep.MarketPlaces.Where(w => w.Settings == IdUstawienia).ToList();
                    }
                    else
                    {
                        if (input != null && input.Count > 0)
                        {
                            marketPlaces = contextSubiekt2Sklep.MarketPlaces.Where(w => input.Contains(w.Id) && w.Settings == IdUstawienia).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and only when a log helper was passed, so the caller
                // cannot tell a failure from an empty result.
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd metoda GetMyPlaces! " + ex.Message, EventLogEntryType.Error);
                }
            }
            return marketPlaces;
        }
        /// <summary>
        /// usuwa z Document_Processing  zamowienia z list
        /// listy musza pochodzic z tej samej bazy
        /// </summary>
        public static void RemoveCurrentOrders(List<bralaVik.web.dok> lOrders, int IdUstawienia, EventLogHelper evLog, string ConnStrEmo)
        {
            try
            {
                using (var contextSubiekt2Sklep = new ralrotro(ConnStrEmo))
                {
                    if (lOrders != null && lOrders.Count > 0)
                    {
                        foreach (var zDok in lOrders)
                        {

                            // Each order gets its own query for rows of this setting, of type
                            // Document_Order, whose proc_NumberId equals the order Id, and these
                            // are bulk-deleted. An exception stops the remaining orders and is
                            // only logged.
                            var s2sDocstoDelete = contextSubiekt2Sklep.Documents_Processing.Where(w => w.proc_SklepId == IdUstawienia && w.proc_TypeId == (int)ProcessingType.Document_Order && w.proc_NumberId == zDok.Id).ToList();
                            if (s2sDocstoDelete != null && s2sDocstoDelete.Count > 0)
                            {
                                contextSubiekt2Sklep.BulkDelete(s2sDocstoDelete);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd metoda RemoveCurrentOrders! " + ex.Message, EventLogEntryType.Error);
                }
            }

        }
        private void sklep_zam_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while either worker runs, because their completion handlers still
            // use this form's controls. The message names export when it is busy and loading
            // otherwise.
            if (bWexport.IsBusy || bWload.IsBusy)
            {
                MessageBox.Show(this, "Trwa operacja - " + (bWexport.IsBusy == true ? "Wysyłania zamówień" : "Wczytywania  zamówień") + " !", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
            }
            else
            {
                // Clears the processing marks of the orders loaded in this form, so that the next
                // load picks them up again.
                RemoveCurrentOrders(lOrders, IdUstawienia, evLog, ConnStrEmo);
            }
            GC.Collect();
        }
        private void zaznaczWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.BindingSource s;
            // Sets Import on every order, then binds a new BindingSource so the grid shows the
            // changed values.
            foreach (bralaVik.web.OrderViewModel dok in showOrder)
            {
                dok.Import = true;
            }
            s = new System.Windows.Forms.BindingSource();
            s.DataSource = showOrder;
            dGVzam.DataSource = s;
        }
        private void tSMIRemoveProcessing_Click(object sender, EventArgs e)
        {
            //usuwa z bazy danych ralrotro tylko w sklepie ImEx przetworzone zamowienia
            //nie usuwa z bazy c2sw zadnych informacji nie modyfikuje
            //główna funkcja to aktualizacja dokumentów w ERP 
            //wymuszuje wynikiem koniecznosc pobrania dokumnetów od nowa
            //w naszym przypadku przyspieszy pobieranie zamówień poprzez usuniecie informacji o wczytaniu zamówien poprzez w "sklep_zam_findorder"
            //przy ponownym pobraniu sprawdzi i doda je od nowa do obsługi


            //używać w sytuacji gdy pobierane zamowienia są niewcytywane z danych inoprmacji na temat webserwisu
            //powoduje to powotną analizę i aktualizację wszystkich niezakończnych zamówień
            try
            {
                DialogResult dr = MessageBox.Show("Czy na pewno chcesz usunąć dane o przetworzonych zamówieniach i na nowo je zaktualizować ?", "Informacja", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dr == DialogResult.Yes)
                {
                    using (var context = new ralrotro(ConnStrEmo))
                    {
                        // Deletes every Document_Order processing row of this setting, not only
                        // the displayed ones, so the following load treats all orders as
                        // unprocessed.
                        var resultCount = context.Documents_Processing.Where(w => w.proc_SklepId == IdUstawienia && w.proc_TypeId == (int)ProcessingType.Document_Order).ToList();
                        context.BulkDelete(resultCount);
                    }
                    radWaitingBar1.Text = "Wczytywanie  zamówień - (0%)";


                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.StartWaiting();
                    // If the loader is already running, RunWorkerAsync throws
                    // InvalidOperationException, which ends up in the catch below and is only
                    // logged.
                    bWload.RunWorkerAsync();

                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd metoda RemoveCurrentOrders! " + ex.Message, EventLogEntryType.Error);
                }
            }
        }
        private void odznaczWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.BindingSource s;
            // Clears Import on every order and rebinds, the same way as the select-all handler.
            foreach (bralaVik.web.OrderViewModel dok in showOrder)
            {
                dok.Import = false;
            }
            s = new System.Windows.Forms.BindingSource();
            s.DataSource = showOrder;
            dGVzam.DataSource = s;
        }
        public static int CzySpelniaWarunekRotacji(bralaVik.web.dok zDok, int IdUstawienia, string ConnStrEmo)
        {
            int MagazynId = 0;

            try
            {
                using (ralrotro con = new ralrotro(ConnStrEmo))
                {
                }
            }
            catch (Exception)
            {
            }
            return MagazynId;
        }
        public static int RotacjaWysylkaMagazyn(dok zDok, int magazynGlowny)
        {
            return magazynGlowny;
        }
        private void sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem_Click(object sender, EventArgs e)
        {

            var lOrderstoRemove = new List<zamowienia>();
            var wyslaneDoDokumenty = new List<wyslane>();
            try
            {
                using (var context = new ralrotro(ConnStrEmo))
                {
                    foreach (var dr in this.dGVzam.Rows)
                    {
                        bool imp = false;
                        // Rows are matched on the Import and shopId cells. A cell value that does
                        // not parse leaves false or 0, so that row is skipped or looks up shop id
                        // 0.
                        bool.TryParse(dr.Cells["Import"].Value.ToString(), out imp);
                        int shopId = 0;
                        int.TryParse(dr.Cells["shopId"].Value.ToString(), out shopId);
                        if (imp)
                        {
                            // Only the first order record for this setting and shop id is removed,
                            // even if several match.
                            var xRemove = context.zamowienia.Where(w => w.lz_Sklep == IdUstawienia && w.lz_IdSklepu == shopId).FirstOrDefault();
                            if (xRemove != null)
                            {
                                lOrderstoRemove.Add(xRemove);

                                // Log entry of type 17 that records the removal. It carries the
                                // order's ERP number in log_Msg, and the entries are inserted only
                                // after all rows have been processed.
                                var wyslane = new wyslane
                                {
                                    log_Data = System.DateTime.Now,
                                    log_Typ = 17,
                                    log_Dokument = xRemove.lz_Zamowienie.GetValueOrDefault(),
                                    log_Sklep = IdUstawienia,
                                    log_ShopStatus = 0,
                                    log_Msg = xRemove.lz_NumerERP
                                };
                                wyslaneDoDokumenty.Add(wyslane);
                                // Existing log entries for the same document are deleted right
                                // away in this loop. Because the new type 17 entries are inserted
                                // only after the loop, they are not among those deleted.
                                var WyslaneDoRemove = context.wyslane.Where(w => w.log_Sklep == IdUstawienia && w.log_Dokument == xRemove.lz_Zamowienie).ToList();

                                //usuwanie dokumentów z tabel przetwarzania webserwisów i zadań priorytetowych
                                //tabele związane z autorestem i zadaniami priorytetowymi
                                string OrderID = getOrderID(new WhatNumber
                                {
                                    OrderId = xRemove.lz_IdSklepu.GetValueOrDefault(),
                                    OrderNumber = xRemove.lz_NumerSklepu,
                                    OrderNumberReplace = string.Empty,
                                    GUID = xRemove.lz_GUID,
                                    Webserwis = this.uWebserwis.typWebserwisu
                                });

                                var manyDocs = context.ManyDBs.Where(w => w.OrderId == OrderID).ToList();

                                context.BulkDelete(WyslaneDoRemove);
                                // A removal record is inserted for each row immediately, with
                                // "brak" when the order has no ERP number. These inserts happen
                                // before the final bulk delete, so they stay even if that later
                                // step fails.
                                var remDoc = new document_remove { RemoveDate = DateTime.Now, ERPNumber = !string.IsNullOrWhiteSpace(xRemove.lz_NumerERP) ? xRemove.lz_NumerERP : "brak", ShopOrderId = OrderID, TypeDoc = 0, Setting = IdUstawienia };
                                context.SingleInsert(remDoc);
                            }
                        }
                    }
                    // Order records are deleted and the removal log entries inserted only when at
                    // least one checked row matched a stored order.
                    if (lOrderstoRemove.Count > 0)
                    {
                        context.BulkDelete(lOrderstoRemove);
                        context.BulkInsert(wyslaneDoDokumenty);

                        MessageBox.Show(this, "Usunięto! Pobierz ponownie zamówienia.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Clears the processing marks of the loaded orders, then reloads, so the
                        // removed orders are fetched and added again.
                        RemoveCurrentOrders(lOrders, IdUstawienia, evLog, ConnStrEmo);
                        radWaitingBar1.Text = "Wczytywanie  zamówień - (0%)";

                        radWaitingBar1.AssociatedControl = panel;
                        radWaitingBar1.StartWaiting();
                        bWload.RunWorkerAsync();
                    }
                    else
                    {
                        MessageBox.Show(this, "Nie usunięto! Nie znaleziono zaznaczonych zamówień w bazie danych.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any database or grid error is shown to the user rather than logged. Changes
                // already made by the per-row deletes and inserts are kept.
                MessageBox.Show(this, ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }
    }
}
