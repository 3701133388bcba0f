/*
 * Finds description texts on a dok object's properties that are not yet names in the sl_uwagi
 * table, shows them as a checklist, and inserts the ticked ones. Loading starts when the form
 * loads: bwLoad rebuilds listUwagi off the UI thread, and its completion binds the list to the
 * grid and stops the spinner. The button runs bwAdd, which reads the IsAdd flags the grid wrote
 * back into that same list, saves them, and then starts bwLoad again so saved names drop out.
 * Errors in either worker are only logged, and only when evLog has been set.
 */
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.web;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class AddUwaga : RadForm
    {
        /// <summary>
        /// One grid row: IsAdd is bound to the checkbox column and Name to the read-only name
        /// column.
        /// </summary>
        public class Uwagi
        {
            public bool IsAdd { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Shared by the workers and the grid: bwLoad replaces it, the grid binds to it, and bwAdd
        /// reads it after the user has ticked rows.
        /// </summary>
        List<Uwagi> listUwagi = new List<Uwagi>();
        private EventLogHelper _evLog;
        private string ConnStrEmo;

        public EventLogHelper evLog
        {
            get { return _evLog; }
            set { _evLog = value; }
        }

        /// <summary>
        /// The connection string is kept for the two workers, which each open their own database
        /// context with it.
        /// </summary>
        public AddUwaga(string connStrEmo)
        {
            listUwagi = new List<Uwagi>();
            InitializeComponent();
            ConnStrEmo = connStrEmo;
        }

        private void AddUwaga_Load(object sender, System.EventArgs e)
        {
            radWaitingBar1.AssociatedControl = panelMain;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
            
        }

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // A new list is built rather than clearing the old one, so the list the grid is bound
            // to is not changed while this runs on another thread.
            listUwagi = new List<Uwagi>();
            try
            {
                using (model.ralrotro db = new model.ralrotro(ConnStrEmo))
                {
                    // The dok gets one "Wysyłka" and one "Faktura" address so that every address
                    // property is read twice, once per address type.
                    dok dok = new dok();
                    adres ads = new adres();
                    ads.Typ = "Wysyłka";
                    dok.Adresy.Add(ads);
                    ads = new adres();
                    ads.Typ = "Faktura";
                    dok.Adresy.Add(ads);
                    foreach (PropertyInfo pr in dok.GetType().GetProperties())
                    {
                        // Pozycje is skipped, Adresy is walked address by address, and every other
                        // property is checked directly.
                        if (pr.Name != "Pozycje")
                        {
                            if (pr.Name == "Adresy")
                            {
                                foreach (adres adr in (pr.GetValue(dok, null) as System.Collections.ArrayList))
                                {
                                    bool faktura = false;
                                    if (adr.Typ == "Faktura")
                                    {
                                        faktura = true;
                                    }
                                    foreach (PropertyInfo adrPr in adr.GetType().GetProperties())
                                    {
                                        var attributes = adrPr.GetCustomAttributesData();
                                        if (attributes.Count > 0)
                                        {
                                            foreach (var attr in attributes)
                                            {
                                                // Attributes are matched by type name only, and the
                                                // first constructor argument is taken as the text.
                                                if (attr.AttributeType.Name == "OpisAttribute")
                                                {
                                                    string name = attr.ConstructorArguments[0].Value.ToString();
                                                    // For the Faktura address "[WYSYLKA]" in the text is
                                                    // swapped, so "X [WYSYLKA]" becomes "X [FAKTURA]";
                                                    // the Wysyłka address keeps the text as written.
                                                    if(faktura)
                                                    {
                                                        name = name.Replace("[WYSYLKA]", "[FAKTURA]");
                                                    }
                                                    // A name is listed only when no sl_uwagi row has an
                                                    // equal us_Nazwa. The list itself is not checked, so
                                                    // a text found on two properties appears twice, and
                                                    // one query runs for each attribute found.
                                                    if (db.sl_uwagi.Where(x => x.us_Nazwa == name).FirstOrDefault() == null)
                                                    {
                                                        listUwagi.Add(new Uwagi() { Name = name, IsAdd = false });
                                                    }

                                                }

                                            }

                                        }
                                    }
                                }
                            }
                            else
                            {
                                var attributes = pr.GetCustomAttributesData();
                                if (attributes.Count > 0)
                                {
                                    foreach (var attr in attributes)
                                    {
                                        if (attr.AttributeType.Name == "OpisAttribute")
                                        {
                                            string name = attr.ConstructorArguments[0].Value.ToString();

                                            if (db.sl_uwagi.Where(x => x.us_Nazwa == name).FirstOrDefault() == null)
                                            {
                                                listUwagi.Add(new Uwagi() { Name = name, IsAdd = false });
                                            }

                                        }

                                    }

                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // On error, the names collected before the failure stay in the list and are still
                // shown in the grid.
                if (evLog != null)
                {
                    evLog.WriteEntry("bwLoad_DoWork:" + ex.Message, EventType.Error);
                }
            }
        }

        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the worker has finished, so the grid is bound only to a
            // complete list.
            dGVuwagi.DataSource = listUwagi;
            radWaitingBar1.StopWaiting();
        }

        private void bwAdd_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (model.ralrotro db = new model.ralrotro(ConnStrEmo))
                {
                    // This is the list the grid is bound to, so IsAdd holds the user's ticks.
                    foreach (Uwagi item in listUwagi)
                    {
                        if (item.IsAdd)
                        {
                            // The same text goes into both us_Nazwa and us_Tekst.
                            db.sl_uwagi.Add(new model.sl_uwagi()
                            {
                                us_Nazwa = item.Name,
                                us_Tekst = item.Name
                            });
                        }
                    }

                    // All ticked rows are written in one SaveChanges call; when nothing is ticked,
                    // there is nothing to save.
                    db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("bwAdd_DoWork:" + ex.Message, EventType.Error);
                }
            }
        }

        private void bwAdd_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs even after a failed save. The spinner started by the click is stopped by
            // bwLoad's completion handler.
            bwLoad.RunWorkerAsync();
        }

        private void butAdd_Click(object sender, System.EventArgs e)
        {
            // A click is ignored while a save or a load is still running, because a BackgroundWorker
            // cannot be started again while it is busy.
            if (!bwAdd.IsBusy && !bwLoad.IsBusy)
            {
                radWaitingBar1.AssociatedControl = panelMain;
                radWaitingBar1.StartWaiting();
                bwAdd.RunWorkerAsync();
            }
        }
    }
}
