/*
 * Loads ERP order documents whose shop status still has to be pushed, shows them in a grid, and
 * exports each status to the shop, then optionally sends an SMS and an e-mail built from per-shop
 * templates. The Load event starts bWLoad, which runs ZaladujFlagi to fill lDocuments and the
 * static skuStatuses; its completion handler binds the grid and either closes the form on an empty
 * list or, in unattended mode (wTle), starts bWexport at once. Export walks lDocuments on the
 * worker thread and fills lReport, and its completion handler either closes the form or shows the
 * report and reloads. The caller sets the settings properties, IdProgramu and IdUstawienia before
 * the form loads, because the workers read them without null checks on uProdukty, uSMTP, uSMS and
 * uWebserwis.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using valroDex;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface.Zamowienia;

namespace subiekt2sklep.Formatki.Subiekt
{
    public class s_flagi : RadForm
    {
        #region properties
        /// <summary>
        /// Base address handed to the shop connection input in Export; it stays empty unless the
        /// caller sets it.
        /// </summary>
        public string UrlAPI { get; set; } = string.Empty;
        /// <summary>
        /// Backing field read directly by ZaladujFlagi and PobierzEmailPriorytet, while Export
        /// reads it through IdProgramu; both select configured query texts and the connection
        /// factory.
        /// </summary>
        int idProgramu;
        public int IdProgramu
        {
            get { return idProgramu; }
            set { idProgramu = value; }
        }

        //lista ids zamowien
        public List<int> OneOrderIDs = new List<int>();
        /// <summary>
        /// Unattended mode: when true, a non-empty load starts the export by itself, an empty load
        /// closes without a dialog, and the form closes after the export.
        /// </summary>
        public bool wTle = false;
        //ustawienia
        public int IdUstawienia = 0;
        /// <summary>
        /// Written by the abort button on the UI thread and read by the export loop before each
        /// document; Export resets it to false at its start.
        /// </summary>
        private bool przerwij = false;
        /// <summary>
        /// Replaced at the start of every Export with one entry per handled document, and shown by
        /// the report dialog when chkRaport is checked.
        /// </summary>
        private List<emoToolKit.ERP.raporty.status.Status> lReport = new List<emoToolKit.ERP.raporty.status.Status>();
        private string raportPath = string.Empty;

        //ustawienia wysylki
        private bool HandlowiecSend;
        private bralaVik.Rejestry.Helpers.SMTP smtpSettings;
        /// <summary>
        /// Supplies password, user, sender, host, port and SSL/TLS flags for each e-mail; its
        /// InnyPriorytetWysylkiEmail flag turns on the priority address lookup.
        /// </summary>
        public bralaVik.Rejestry.Helpers.SMTP uSMTP { get { return smtpSettings; } set { smtpSettings = value; } }
        private bralaVik.Rejestry.Helpers.SMS smsSettings;
        /// <summary>
        /// Its On flag gates every SMS, and the whole object is handed to the SMS sender.
        /// </summary>
        public bralaVik.Rejestry.Helpers.SMS uSMS { get { return smsSettings; } set { smsSettings = value; } }
        private bralaVik.Rejestry.Helpers.Produkty produktySettings;
        /// <summary>
        /// ErrorLogCmd turns on the document-count log, OnlyOneConnection gives each run a fresh
        /// connection GUID, and SendMail both goes to the shop and gates e-mail sending.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Produkty uProdukty { get { return produktySettings; } set { produktySettings = value; } }
        private bralaVik.Rejestry.Helpers.Webserwis webserwisSettings;
        /// <summary>
        /// Handed unchanged to each statusy exporter that talks to the shop.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Webserwis uWebserwis { get { return webserwisSettings; } set { webserwisSettings = value; } }

        private bralaVik.Helpers.EventLogHelper eventLogHelper;
        /// <summary>
        /// Optional event log; most writes are skipped when it is null.
        /// </summary>
        public bralaVik.Helpers.EventLogHelper evLog { get { return eventLogHelper; } set { eventLogHelper = value; } }
        /// <summary>
        /// ERP database: source of the flagaZam document query and of the priority e-mail queries.
        /// </summary>
        readonly string ConnStr;
        private int Days;
        /// <summary>
        /// Local database holding the status templates, salespeople, SKU statuses and the
        /// sent-status rows, also used for the SMS and e-mail failure logs.
        /// </summary>
        readonly string ConnStrEmo;
        #endregion

        #region init form

        /// <summary>
        /// days is used as the third placeholder of the "flagaZam" query.
        /// </summary>
        public s_flagi(string connStr, string constrEmo, int days)
        {
            // Controls are built first; the three values are only stored here and take effect when
            // the Load event starts the load worker.
            InitializeComponent();
            ConnStr = connStr;
            ConnStrEmo = constrEmo;
            Days = days;
        }

        /// <summary>
        /// Wired to the form's Load event, so the first load starts as soon as the form is shown.
        /// </summary>
        private void s_flagi_Load(object sender, EventArgs e)
        {
            HelpProvider helpProvider = new HelpProvider()
            {
                HelpNamespace = "help/programy.chm"
            };
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            // The help topic comes from the help/programy.chm file.
            helpProvider.SetHelpKeyword(this, @"/subich2sklep.htm");
            // The waiting bar covers the whole layout while the list is loading.
            radWaitingBar1.AssociatedControl = this.tLPMain;
            radWaitingBar1.StartWaiting();
            // DoWork runs on a pool thread, so the form stays responsive; the results reach the UI
            // only through the lDocuments field.
            bWLoad.RunWorkerAsync();
        }
        #endregion

        #region Load data

        /// <summary>
        /// Replaced as a whole on every load; the grid binds to it, Export iterates it and
        /// ProgressChanged reads its count, so it must not change while an export runs.
        /// </summary>
        public List<Documents> lDocuments = new List<Documents>();
        /// <summary>
        /// Passes nothing through e.Result; ZaladujFlagi stores its results in fields that the
        /// completion handler reads.
        /// </summary>
        private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            ZaladujFlagi();
        }
        /// <summary>
        /// Rebuilds lDocuments from the ERP database and skuStatuses from ConnStrEmo; it touches no
        /// controls, so it can run off the UI thread.
        /// </summary>
        public void ZaladujFlagi()
        {
            // Clearing first means that a failing query leaves an empty list, not the previous
            // run's documents.
            lDocuments = new List<Documents>();
            try
            {
                // The context is disposed at the end of this block, so every query inside must be
                // materialized before it ends.
                using (model.ralrotro db = new model.ralrotro(ConnStr))
                {
                    // A command timeout of 0 makes the query wait with no time limit, so a long
                    // ERP query is not cut off.
                    db.Database.CommandTimeout = 0;
                    // The configured "flagaZam" query text is filled by position: {0} is
                    // IdUstawienia, {1} is always 1 and {2} is Days. Its result columns must match
                    // the property names of Documents.
                    string query = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(idProgramu, "flagaZam"), IdUstawienia.ToString(), 1, Days);

                    // ToList runs the query at once while the context is open; the list is
                    // assigned only if the whole query succeeds.
                    lDocuments = db.Database.SqlQuery<Documents>(query).ToList();
                    if (uProdukty.ErrorLogCmd)
                    {
                        if (OneOrderIDs.Count > 0)
                        {
                            // The full list of document numbers is logged only when OneOrderIDs
                            // has entries. Otherwise the log shows a count of 0, whatever was
                            // loaded.
                            evLog.WriteEntry("Liczba dokumentów B:" + lDocuments.Count + " " + string.Join(",", lDocuments.Select(x => x.NumerPelny)), bralaVik.Helpers.New.EventType.SuccessAudit);
                        }
                        else
                        {
                            evLog.WriteEntry("Liczba dokumentów B:0", bralaVik.Helpers.New.EventType.SuccessAudit);
                        }
                    }    

                }

                // SKU statuses come from the ConnStrEmo database, not the ERP one. A null
                // st_SklepId becomes Id 0. The list is static, so every instance of this form
                // shares the last loaded set.
                using (model.ralrotro emo = new model.ralrotro(ConnStrEmo))
                {
                    // Materialized inside the block; the previous static list is swapped for the
                    // new one in a single assignment.
                    skuStatuses = emo.statusy.Where(x => x.st_Sklep == IdUstawienia).Select(n => new emoToolKit.Eksport.Interface.Zamowienia.SKUStatus { Id = n.st_SklepId ?? 0, SKU = n.st_SKU }).ToList();
                }
            }
            catch (Exception ex)
            {
                // If loading fails, only the log records it. lDocuments can then be empty or
                // partial, and an empty list closes the form when loading completes.
                if (evLog != null) evLog.WriteEntry("Buduj liste w sql:" + ex.Message, bralaVik.Helpers.New.EventType.AuditFailure);
            }
        }

        /// <summary>
        /// This runs on the UI thread once the load worker has finished, so binding the grid and
        /// changing controls here is allowed.
        /// </summary>
        private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Assigning the new list object rebinds the grid, so a reload shows fresh rows.
            this.dgListy.DataSource = lDocuments;
            if (lDocuments.Count() > 0)
            {
                butExport.Enabled = true;
                // The title shows the document count, for example "Status zamówienia [ Ilość ] ::
                // 12" for twelve documents.
                this.Text = string.Format(" Status zamówienia [ Ilość ] :: {0}", lDocuments.Count());
                // In unattended mode the export starts at once, with no click. The export button
                // stays disabled so the worker cannot be started twice.
                if (wTle)
                {
                    radWaitingBar1.AssociatedControl = this.tLPMain;
                    radWaitingBar1.StartWaiting();
                    butPrzerwij.Enabled = true;
                    butExport.Enabled = false;
                    // Reports value 1 with the text Start; ProgressChanged turns the value into a
                    // percentage of the document count.
                    bWexport.ReportProgress(1, "Start");
                    bWexport.RunWorkerAsync();
                }
            }
            else
            {
                // An empty result closes the form. The message box is shown only when a user is
                // present, so unattended runs never block on a dialog.
                if (!wTle)
                {
                    MessageBox.Show("Nie znalazłem niewyeksportowanych list przewozowych dla wybranych statusów paczek.", "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The form closes in both modes when nothing is pending.
                Close();
            }
            // Stops the bar started by Load, by F5 or by the reload after an export.
            radWaitingBar1.StopWaiting();
        }
        #endregion

        #region eventy
        /// <summary>
        /// The button is enabled only after a non-empty load; the bar covers the grid during the
        /// export.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            radWaitingBar1.AssociatedControl = this.dgListy;
            radWaitingBar1.StartWaiting();
            butPrzerwij.Enabled = true;
            // Disabling the button keeps a second click from starting the worker while it is busy,
            // which would throw.
            butExport.Enabled = false;
            bWexport.RunWorkerAsync();
        }

        /// <summary>
        /// Sets both the flag and the worker's cancellation; the loop checks either one before each
        /// document, so the document in progress still finishes.
        /// </summary>
        private void butPrzerwij_Click(object sender, EventArgs e)
        {
            przerwij = true;
            bWexport.CancelAsync();
            butPrzerwij.Enabled = false;
        }
        #endregion

        #region Export
        /// <summary>
        /// The worker is passed on so Export can report progress and see cancellation; e.Cancel is
        /// never set, so completion after an abort follows the normal finish path.
        /// </summary>
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            Export(worker);
        }

        /// <summary>
        /// This runs on the worker thread. It handles each loaded document once, in list order, and
        /// adds exactly one report entry per document, whatever the outcome. An abort stops it
        /// before the next document, so later documents get no entry.
        /// </summary>
        public void Export(BackgroundWorker bw)
        {
            // Captured once for the "n/count" progress text.
            int count = lDocuments.Count();
            lReport = new List<emoToolKit.ERP.raporty.status.Status>();
            // Clearing here keeps an abort from an earlier run from stopping this one.
            przerwij = false;
            // The constructed object is not kept, so only what its constructor does has any
            // effect.
            new bralaVik.Rejestry.Helpers.DB(ConnStrEmo, "", IdUstawienia);
            int progress = 1;
            // The connection comes from a factory keyed by the program id and is disposed when the
            // run ends.
            using (lormeVan.Set.Connection.iConnection conn = lormeVan.Set.Fabryka.GetConn(IdProgramu))
            {
                // Input settings are assigned before Open is called; with OnlyOneConnection on,
                // each run gets a new GUID, otherwise the GUID is empty.
                conn.Dane = new lormeVan.Set.Connection.Wejcie()
                {
                    AppConfig = new DbConfigParameters(),
                    DefaultConfig = new DbConfigParametersDefault(),
                    IdUstawienia = IdUstawienia,
                    UrlAPI = this.UrlAPI,
                    GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty
                };

                if (conn.Open())
                {
                    // One context serves the whole loop: the template and salesperson reads and
                    // every sent-status insert.
                    using (model.ralrotro dbEmo = new model.ralrotro(ConnStrEmo))
                    {
                        // Status templates and salespeople are read once per run. Each document
                        // then looks them up in memory instead of querying the database again.
                        List<model.statusy> status = dbEmo.statusy.Where(x => x.st_Sklep == IdUstawienia).ToList();
                        var handlowcy = dbEmo.handlowcy.Where(x => x.han_Sklep == this.IdUstawienia).ToList();
                        foreach (s_flagi.Documents dr in lDocuments)
                        {
                            if (przerwij || bw.CancellationPending) break;
                            // The time, document id and number are set before the try block, so
                            // even a failed document reports which one it was.
                            string customer_email = string.Empty;
                            emoToolKit.ERP.raporty.status.Status rpStatus = new emoToolKit.ERP.raporty.status.Status();
                            rpStatus.Czas = DateTime.Now;
                            rpStatus.Identyfikator = dr.Zamowienie;
                            rpStatus.Numer = dr.NumerPelny;
                            try
                            {
                                int handlowiecId = dr.Handlowiec;
                                // A new statusy exporter is created for each document, so Input or
                                // ErrMsg from one order never carries over to the next.
                                emoToolKit.Eksport.statusy import = new emoToolKit.Eksport.statusy("subiekt", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo, null);

                                import.SKUStatuses = skuStatuses;

                                // A missing status is reported as 0.
                                rpStatus.Status_zam = dr.Status ?? 0;

                                string nrPelnySubiekt = string.Empty;
                                string nrPelnySubiektFa = string.Empty;

                                // Looks up the full document number and its invoice number through
                                // the open connection; both feed the message placeholders.
                                lormeVan.Set.Zamowienia.Numery nr = lormeVan.Set.Zamowienia.ImportDokumentu.GetNumery(this.IdProgramu, dr.Zamowienie, conn);
                                nrPelnySubiekt = nr.NrPelny;
                                nrPelnySubiektFa = nr.NrPelnyFa;

                                customer_email = dr.Email;

                              
                                // Until a template matches, there is no SMS, no message and no
                                // blind copy.
                                bool smsWysylka = false;
                                emoToolKit.ERP.baza.Message komunikat = null;
                                string DW = string.Empty;
                                                 

                                // The first status template whose shop id equals the document
                                // status is used. When none matches, dock stays null and no
                                // message is built.
                                model.statusy dock = status.Where(n => n.st_SklepId == dr.Status).FirstOrDefault();
                                // An unknown salesperson leaves the phone placeholder empty.
                                var handlowiec = handlowcy.Where(n => n.han_Id == handlowiecId).FirstOrDefault();
                                string telefonHand = string.Empty;
                                if (handlowiec != null) telefonHand = handlowiec.han_Telefon;

                                if (dock != null)
                                {
                                    komunikat = new emoToolKit.ERP.baza.Message();
                                    komunikat.Komunikat = dock.st_Komunikat;
                                    komunikat.Subject = dock.st_Subject;
                                    komunikat.HTML = dock.st_HTML;
                                    komunikat.msgSMS = dock.st_msgSMS;
                                    // A blank or whitespace-only comment is passed on as an empty
                                    // string.
                                    komunikat.zmFlaga = !string.IsNullOrWhiteSpace(dr.Komentarz) ? dr.Komentarz : string.Empty;
                                    komunikat.zmNrSklep = dr.ShopNumber;
                                    komunikat.zmNrSubiekt = nrPelnySubiekt;
                                    komunikat.zmNrFaktura = nrPelnySubiektFa;
                                    // A null amount gives an empty string; other values are
                                    // formatted with the current culture, for example 12.5 as
                                    // "12.5" or "12,5".
                                    komunikat.zmBrutto = dr.Brutto.ToString();
                                    komunikat.zmDataDok = dr.Data;
                                    komunikat.zmKontrahent = dr.Kontrahent;
                                    komunikat.zmWaluta = dr.Waluta;
                                    komunikat.zmTelefonHandlowca = telefonHand;
                                    // Make is called only after every placeholder value has been
                                    // assigned.
                                    komunikat.Make();

                                    // A null SMS flag counts as no SMS. The template's st_Email
                                    // address is later added as a blind copy.
                                    smsWysylka = dock.st_SMS ?? false;
                                    DW = dock.st_Email;
                                }

                                // This branch only fills the address when the row has none, and
                                // only if that value passes the address check.
                                if (string.IsNullOrEmpty(customer_email))
                                {
                                    if (emoToolKit.ERP.email.IsValid(dr.Email))
                                    {
                                        customer_email = dr.Email.ToString();
                                    }    
                                }
                                // When priority mode is on, a non-blank priority address replaces
                                // the row's address. If the lookup throws, the error is logged and
                                // the earlier address is kept. Note that the document id is
                                // passed in.
                                if (uSMTP.InnyPriorytetWysylkiEmail)
                                {
                                    try
                                    {
                                        // Opens its own ERP context and can run up to three
                                        // queries for each document.
                                        string emailPriorytet = PobierzEmailPriorytet(dr.Zamowienie);
                                        if (!string.IsNullOrWhiteSpace(emailPriorytet))
                                        {
                                            customer_email = emailPriorytet;
                                        }
                                    }
                                    catch (Exception exPriorytet)
                                    {
                                        if (evLog != null) evLog.WriteEntry(string.Format("Problem z metodą pobierającą email z priorytetem najwyższym przy zamówieniu id:{0}, msg:{1}", dr.Zamowienie, exPriorytet.Message), bralaVik.Helpers.New.EventType.AuditFailure);
                                    }
                                }
                                // The same SendMail setting decides both what the shop is told
                                // (czyWyslanoEmail) and whether an e-mail is sent below.
                                bool wyslijMail = uProdukty.SendMail;
                                import.Input = new emoToolKit.Eksport.Interface.Status.Status
                                    {
                                        OrderNumer = dr.ShopNumber,
                                        OrderId = dr.ShopId ?? 0,
                                        czyWyslanoEmail = wyslijMail,
                                        Aktualizacja = dr.Zmiana != null ? string.Format("{0}", dr.Zmiana) : string.Empty,
                                        czyZrealizowano = dr.Zrealizowano ?? false,
                                        Id = (dr.Status ?? 0),
                                        DokumentSubiekt = dr.Zamowienie,
                                        DokumnetSubiektNumer = dr.NumerPelny.ToString(),
                                        Komunikat = komunikat != null ? komunikat.zmFlaga : string.Empty
                                    };

                                // Empty when no template matched, which alone keeps the e-mail
                                // from being sent.
                                var Komunikat = komunikat != null ? komunikat.Komunikat : string.Empty;
                                var HTML = komunikat?.HTML;
                                var SMSComunikat = komunikat?.msgSMS;

                                // SMS and e-mail go out only after the shop has accepted the
                                // status.
                                bool result = import.WyslijFlagi();

                                // Only a shop-accepted status is recorded and followed by
                                // notifications.
                                if (result)
                                {
                                    model.wyslane wiad;
                                    {
                                        wiad = new model.wyslane();
                                        wiad.log_Data = DateTime.Now;
                                        wiad.log_Dokument = dr.Zamowienie;
                                        wiad.log_Sklep = IdUstawienia;
                                        wiad.log_Typ = 1;
                                        wiad.log_ShopStatus = dr.Status;
                                        // With no template, dock is null and string.Format prints
                                        // nothing for it, for example "Subiekt [] ->Name [5] Id
                                        // dokumentu:".
                                        wiad.log_Msg = string.Format("Subiekt [{0}] ->{1} [{2}] Id dokumentu:{3}", dock?.st_Nazwa, dr.FlagName, dr.FlagId, dock?.st_SklepId);
                                    }

                                    // The sent-status row is saved before any notification is
                                    // sent, so it is stored even if the SMS or e-mail fails.
                                    dbEmo.SingleInsert(wiad);

                                    {
                                        //sms
                                        if (smsWysylka)
                                        {
                                            // Both the template flag and the global SMS switch
                                            // must be on.
                                            if (uSMS.On)
                                            {
                                                // An SMS goes out only if the template allows it,
                                                // SMS sending is on, and the phone number is not
                                                // empty. A failed send is only logged.
                                                if (!string.IsNullOrEmpty(dr.Telefon))
                                                {
                                                    var SMS = new emoToolKit.ERP.SMS(uSMS, IdUstawienia);
                                                    if (!SMS.Send((string)(dr.Telefon.ToString()), SMSComunikat, false))
                                                    {
                                                        // Failures go to a log built from ConnStrEmo, not to
                                                        // evLog.
                                                        emoToolKit.objekty.EventLog LOG = new emoToolKit.objekty.EventLog(ConnStrEmo);
                                                        LOG.Source = "";
                                                        LOG.WriteEntry("Problem z wysyłką sms: " + SMS.ErrMsg, EventLogEntryType.Error);
                                                    }
                                                }

                                            }

                                        }

                                        //email

                                        if (wyslijMail && Komunikat != string.Empty && customer_email != string.Empty)
                                        {
                                            // komunikat is non-null here, because Komunikat is
                                            // empty whenever no template matched, so the subject
                                            // and HTML reads cannot hit a null message.
                                            var email = new emoToolKit.ERP.email(uSMTP.Pwd, uSMTP.User, uSMTP.Mail, uSMTP.Host, customer_email, uSMTP.SMTPSSL, uSMTP.SMTPTLS, uSMTP.Port);


                                            // When the template subject is empty, the default
                                            // subject "Status zamówienia" is used.
                                            email.Subject = komunikat.Subject != string.Empty ? komunikat.Subject : "Status zamówienia";
                                            // The template's own address gets a blind copy of
                                            // every customer e-mail.
                                            if (DW != string.Empty) email.BCC = DW;

                                            email.Body = Komunikat;

                                            // When the HTML body is non-empty, it is sent as HTML.
                                            // Otherwise only the plain body is sent.
                                            if (HTML != string.Empty)
                                            {
                                                email.HTML = HTML;
                                                email.isHTML = true;
                                            }
                                            if (!email.Send(customer_email, null))
                                            {
                                                rpStatus.Komunikat = email.ErrMsg;

                                                try
                                                {
                                                    rpStatus.Komunikat = string.Format("Problem z wysyłką email:{0}", email.ErrMsg);

                                                    // The log object is built from ConnStrEmo, like the
                                                    // SMS failure log.
                                                    emoToolKit.objekty.EventLog LOG = new emoToolKit.objekty.EventLog(ConnStrEmo);
                                                    LOG.Source = "";
                                                    LOG.WriteEntry(string.Format("Problem z wysyłką email:{0}", email.ErrMsg), EventLogEntryType.Error);
                                                }
                                                finally
                                                {
                                                }
                                            }
                                        }
                                    }
                                    // Once the shop has accepted the status, the entry ends as
                                    // sent, received and "OK", whatever happened to the SMS or
                                    // e-mail.
                                    rpStatus.Wyslano = true;
                                    rpStatus.Odebrano = true;
                                    rpStatus.Komunikat = "OK";
                                }
                                else
                                {
                                    // Sent but not received means the shop call returned false.
                                    // The exporter's ErrMsg explains why.
                                    rpStatus.Wyslano = true;
                                    rpStatus.Odebrano = false;
                                    rpStatus.Komunikat = import.ErrMsg;
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception marks the document as neither sent nor received.
                                // Processing then moves on to the next document.
                                rpStatus.Wyslano = false;
                                rpStatus.Odebrano = false;
                                rpStatus.Komunikat = "Problem z eksportem statusu:" + ex.Message;
                                // Only the exception's Source goes to the event log; its message
                                // is kept in the report entry.
                                if (evLog != null) evLog.WriteEntry(String.Format("DW:{0}", ex.Source.ToString()), bralaVik.Helpers.New.EventType.AuditFailure);
                            }
                            // Added in every outcome, so the report has one entry per document
                            // reached before any abort.
                            lReport.Add(rpStatus);

                            // The progress value is the 1-based number of processed documents, not
                            // a percentage. The percentage is worked out in ProgressChanged.
                            bw.ReportProgress(progress, string.Format("{0}/{1}", progress.ToString(), count.ToString()));
                            // Incremented after reporting, so the last report equals the document
                            // count.
                            progress++;


                        }
                    }
                }
                else
                {
                   // A failed connection is logged only when IdProgramu is 2. Otherwise the run
                   // ends silently with an empty report.
                   if (IdProgramu == 2)
                      if (evLog != null) evLog.WriteEntry("Problem z nawiązaniem połączenia w ramach metody Export", EventLogEntryType.Error);
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread, so the waiting bar text can be changed here.
        /// </summary>
        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            decimal postep = 0;
            BackgroundWorker backgroundWorker = (BackgroundWorker)sender;
            // The count is read again on each call from the current list.
            int count = lDocuments.Count();
            if (count > 0)
            {
                // Worked example: after 3 of 8 documents, 3 / 8 * 100 rounds to 37.50%. The check
                // for count > 0 prevents division by zero.
                postep =  decimal.Round(((decimal)e.ProgressPercentage / count) * 100, 2);
                radWaitingBar1.Text =  string.Format(" Operacja wysyłki flags w toku postęp:{0}%", postep);
            }
        }

        /// <summary>
        /// In unattended mode the form closes. Otherwise the optional report is shown and the list
        /// is reloaded, so it shows only what is still pending.
        /// </summary>
        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once Export returns, including after an abort.
            radWaitingBar1.StopWaiting();
            if (wTle)
            {
                // Unattended runs end here, with no report and no reload.
                Close();
            }
            else
            {
                if (!wTle)
                    if (chkRaport.Checked)
                    {
                        // ShowDialog is modal, so the reload starts only after the report window
                        // closes.
                        new Sklep.sklep_raport() { Flagi = lReport }.ShowDialog();
                    }
                radWaitingBar1.AssociatedControl = this.tLPMain;
                radWaitingBar1.StartWaiting();
                // Reloading runs the same load path as the first one, and an empty result closes
                // the form.
                bWLoad.RunWorkerAsync();

            }
        }
#endregion

        #region podmiana wysylki emaila na priorytet
        /// <summary>
        /// Three configured queries are tried in order: P1, then P2, then P3. The first one whose
        /// first row holds a valid address wins. A blank query text skips that level. If no level
        /// yields an address, an empty string is returned.
        /// </summary>
        private string PobierzEmailPriorytet(int zamowienie)
        {
            // The context uses ConnStr, so all three priority queries run against the ERP
            // database.
            using (model.ralrotro emo = new model.ralrotro(ConnStr))
            {
                // The order id replaces {0} in the configured text; for example, order 1024 with
                // "... where id={0}" gives "... where id=1024".
                string queryForFirstPriorytet = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(idProgramu, "PriorytetEmail_1"), zamowienie.ToString());
                if (!string.IsNullOrWhiteSpace(queryForFirstPriorytet))
                {
                    // The value 1 is passed as the query's only parameter, while the order value
                    // is already inserted into the text as {0}.
                    List<PriorytetEmail> priorytet = emo.Database.SqlQuery<PriorytetEmail>(queryForFirstPriorytet, 1).ToList();
                    if (priorytet != null && priorytet.Count > 0)
                    {
                        // Only the first row counts: a blank or invalid address there moves on to
                        // the next level even if later rows hold a valid one.
                        if (!string.IsNullOrWhiteSpace(priorytet.FirstOrDefault().Email) && emoToolKit.ERP.email.IsValid(priorytet.FirstOrDefault().Email))
                        {
                            return priorytet.FirstOrDefault().Email;
                        }
                    }
                }
                // Second level, tried only when the first is blank or yields no valid address.
                string queryForNextPriorytet = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(idProgramu, "PriorytetEmail_2"), zamowienie.ToString());
                if (!string.IsNullOrWhiteSpace(queryForNextPriorytet))
                {
                    List<PriorytetEmail> priorytet = emo.Database.SqlQuery<PriorytetEmail>(queryForNextPriorytet, 1).ToList();
                    if (priorytet != null && priorytet.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(priorytet.FirstOrDefault().Email) && emoToolKit.ERP.email.IsValid(priorytet.FirstOrDefault().Email))
                        {
                            return priorytet.FirstOrDefault().Email;
                        }
                    }
                }
                // Last level, under the same rules as the first two.
                string queryForDefaultPriorytet = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(idProgramu, "PriorytetEmail_3"), zamowienie.ToString());
                if (!string.IsNullOrWhiteSpace(queryForDefaultPriorytet))
                {
                    List<PriorytetEmail> priorytet = emo.Database.SqlQuery<PriorytetEmail>(queryForDefaultPriorytet, 1).ToList();
                    if (priorytet != null && priorytet.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(priorytet.FirstOrDefault().Email) && emoToolKit.ERP.email.IsValid(priorytet.FirstOrDefault().Email))
                        {
                            return priorytet.FirstOrDefault().Email;
                        }
                    }
                }
            }
            // An empty result leaves the address chosen earlier in Export in place.
            return string.Empty;
        }
        /// <summary>
        /// This is the row shape for the priority queries. The column must be named Email.
        /// </summary>
        public class PriorytetEmail
        {
            /// <summary>
            /// A null or blank value makes that priority level be skipped.
            /// </summary>
            public string Email { get; set; }
        }

        #endregion

        #region inne
        /// <summary>
        /// This is the row shape of the "flagaZam" query. Property names must match the column
        /// names for SqlQuery to map them, and the non-nullable properties need non-null columns.
        /// </summary>
        public class Documents
        {
            /// <summary>
            /// A null shop id is sent to the shop as order id 0.
            /// </summary>
            public long? ShopId { get; set; }
            public string ShopNumber { get; set; }
            /// <summary>
            /// ERP document id: used for the number lookup, the priority e-mail queries and the
            /// sent-status row.
            /// </summary>
            public int Zamowienie { get; set; }
            public string Komentarz { get; set; }
            public DateTime? Zmiana { get; set; }
            /// <summary>
            /// Selects the status template and is sent to the shop as its status id, with null
            /// becoming 0.
            /// </summary>
            public int? Status { get; set; }
            public string NazwaStatusu { get; set; }
            /// <summary>
            /// Non-nullable, so the query must return a value; it is matched against the
            /// salespeople list for the phone placeholder.
            /// </summary>
            public int Handlowiec { get; set; }
            /// <summary>
            /// An empty value skips the SMS for this document.
            /// </summary>
            public string Telefon { get; set; }
            public string Kontrahent { get; set; }
            public decimal? Brutto { get; set; }
            public string Waluta { get; set; }
            public string Data { get; set; }
            public string NumerPelny { get; set; }
            /// <summary>
            /// Default customer address; a valid priority address replaces it when priority mode is
            /// on.
            /// </summary>
            public string Email { get; set; }
            public bool? Zrealizowano { get; set; }
            public int? KontrahentId { get; set; }
            /// <summary>
            /// FlagId and FlagName appear only in the sent-status log text.
            /// </summary>
            public int FlagId { get; set; }
            public string FlagName { get; set; }
        }
        /// <summary>
        /// The list is static and is replaced on every load, so all open instances of this form see
        /// the latest set.
        /// </summary>
        public static List<SKUStatus> skuStatuses = new List<SKUStatus>();
        /// <summary>
        /// F5 reloads the list, but only if a load is not already running, because starting a busy
        /// worker again throws.
        /// </summary>
        private void dgListy_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys in the grid are ignored.
            if (e.KeyCode == Keys.F5)
            {
                if (!bWLoad.IsBusy)
                {
                    radWaitingBar1.AssociatedControl = this.tLPMain;
                    radWaitingBar1.StartWaiting();
                    bWLoad.RunWorkerAsync();
                }
            }
        }
        #endregion

        #region designer
        /// <summary>
        /// Only disposed when the designer has created it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadButton butExport;
        private Telerik.WinControls.UI.RadCheckBox chkRaport;
        private Telerik.WinControls.UI.RadGridView dgListy;
        private System.Windows.Forms.TableLayoutPanel tLPMain;
        private Telerik.WinControls.UI.RadButton butPrzerwij;
        private Telerik.WinControls.UI.RadPanel panel1;
        private System.ComponentModel.BackgroundWorker bWLoad;
        public System.ComponentModel.BackgroundWorker bWexport;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;

        /// <summary>
        /// Disposes the designer container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, buttons, layout and waiting bar, and wires every handler in this form;
        /// bWexport gets progress reporting and cancellation, which Export and the abort button
        /// rely on, and the export button starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_flagi));
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn11 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn12 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn13 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn14 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn15 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn16 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn17 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.butExport = new Telerik.WinControls.UI.RadButton();
            this.chkRaport = new Telerik.WinControls.UI.RadCheckBox();
            this.dgListy = new Telerik.WinControls.UI.RadGridView();
            this.bWLoad = new System.ComponentModel.BackgroundWorker();
            this.butPrzerwij = new Telerik.WinControls.UI.RadButton();
            this.panel1 = new Telerik.WinControls.UI.RadPanel();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.tLPMain = new System.Windows.Forms.TableLayoutPanel();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsRingWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement();
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRaport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgListy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgListy.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwij)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.tLPMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // butExport
            // 
            this.butExport.Enabled = false;
            this.butExport.Image = ((System.Drawing.Image)(resources.GetObject("butExport.Image")));
            this.butExport.Location = new System.Drawing.Point(5, 0);
            this.butExport.Margin = new System.Windows.Forms.Padding(5);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(225, 60);
            this.butExport.TabIndex = 2;
            this.butExport.Text = "Eksportuj";
            this.butExport.ThemeName = "Windows11";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // chkRaport
            // 
            this.chkRaport.Location = new System.Drawing.Point(240, 19);
            this.chkRaport.Margin = new System.Windows.Forms.Padding(5);
            this.chkRaport.Name = "chkRaport";
            this.chkRaport.Size = new System.Drawing.Size(84, 18);
            this.chkRaport.TabIndex = 0;
            this.chkRaport.Text = "Raport";
            // 
            // dgListy
            // 
            this.tLPMain.SetColumnSpan(this.dgListy, 2);
            this.dgListy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgListy.Location = new System.Drawing.Point(5, 5);
            this.dgListy.Margin = new System.Windows.Forms.Padding(5);
            // 
            // 
            // 
            this.dgListy.MasterTemplate.AllowAddNewRow = false;
            this.dgListy.MasterTemplate.AllowCellContextMenu = false;
            this.dgListy.MasterTemplate.AllowColumnChooser = false;
            this.dgListy.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgListy.MasterTemplate.AllowColumnReorder = false;
            this.dgListy.MasterTemplate.AllowDeleteRow = false;
            this.dgListy.MasterTemplate.AllowDragToGroup = false;
            this.dgListy.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgListy.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Pole1";
            gridViewTextBoxColumn1.HeaderText = "Kolumna 1";
            gridViewTextBoxColumn1.Name = "kolumna1";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 125;
            gridViewTextBoxColumn2.FieldName = "Pole2";
            gridViewTextBoxColumn2.HeaderText = "Kolumna 2";
            gridViewTextBoxColumn2.Name = "kolumna2";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 188;
            gridViewTextBoxColumn3.FieldName = "Pole3";
            gridViewTextBoxColumn3.HeaderText = "Kolumna 3";
            gridViewTextBoxColumn3.Name = "kolumna3";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 92;
            gridViewTextBoxColumn4.FieldName = "Pole4";
            gridViewTextBoxColumn4.HeaderText = "Kolumna 4";
            gridViewTextBoxColumn4.Name = "kolumna4";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 121;
            gridViewTextBoxColumn5.FieldName = "Pole5";
            gridViewTextBoxColumn5.HeaderText = "Kolumna 5";
            gridViewTextBoxColumn5.Name = "kolumna5";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 129;
            gridViewTextBoxColumn6.FieldName = "Pole6";
            gridViewTextBoxColumn6.HeaderText = "Kolumna 6";
            gridViewTextBoxColumn6.Name = "kolumna6";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 110;
            gridViewTextBoxColumn7.DataType = typeof(int);
            gridViewTextBoxColumn7.FieldName = "Pole7";
            gridViewTextBoxColumn7.HeaderText = "Kolumna 7";
            gridViewTextBoxColumn7.Name = "kolumna7";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 156;
            gridViewTextBoxColumn8.FieldName = "Pole8";
            gridViewTextBoxColumn8.HeaderText = "Kolumna 8";
            gridViewTextBoxColumn8.Name = "kolumna8";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 153;
            gridViewTextBoxColumn9.FieldName = "Pole9";
            gridViewTextBoxColumn9.HeaderText = "Kolumna 9";
            gridViewTextBoxColumn9.IsVisible = false;
            gridViewTextBoxColumn9.Name = "kolumna9";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 156;
            gridViewTextBoxColumn10.FieldName = "Pole10";
            gridViewTextBoxColumn10.HeaderText = "Kolumna 10";
            gridViewTextBoxColumn10.IsVisible = false;
            gridViewTextBoxColumn10.Name = "kolumna10";
            gridViewTextBoxColumn10.ReadOnly = true;
            gridViewTextBoxColumn10.Width = 94;
            gridViewTextBoxColumn11.FieldName = "Pole11";
            gridViewTextBoxColumn11.HeaderText = "Kolumna 11";
            gridViewTextBoxColumn11.Name = "kolumna11";
            gridViewTextBoxColumn11.ReadOnly = true;
            gridViewTextBoxColumn11.Width = 87;
            gridViewTextBoxColumn12.FieldName = "Pole12";
            gridViewTextBoxColumn12.HeaderText = "Kolumna 12";
            gridViewTextBoxColumn12.IsVisible = false;
            gridViewTextBoxColumn12.Name = "kolumna12";
            gridViewTextBoxColumn12.ReadOnly = true;
            gridViewTextBoxColumn13.FieldName = "Pole13";
            gridViewTextBoxColumn13.HeaderText = "Kolumna 13";
            gridViewTextBoxColumn13.IsVisible = false;
            gridViewTextBoxColumn13.MaxWidth = 88;
            gridViewTextBoxColumn13.Name = "kolumna13";
            gridViewTextBoxColumn13.ReadOnly = true;
            gridViewTextBoxColumn14.FieldName = "Pole14";
            gridViewTextBoxColumn14.HeaderText = "Kolumna 14";
            gridViewTextBoxColumn14.Name = "kolumna14";
            gridViewTextBoxColumn14.ReadOnly = true;
            gridViewTextBoxColumn14.Width = 138;
            gridViewTextBoxColumn15.FieldName = "Pole15";
            gridViewTextBoxColumn15.HeaderText = "Kolumna 15";
            gridViewTextBoxColumn15.Name = "kolumna15";
            gridViewTextBoxColumn15.ReadOnly = true;
            gridViewTextBoxColumn15.Width = 129;
            gridViewCheckBoxColumn1.FieldName = "kolumna16";
            gridViewCheckBoxColumn1.HeaderText = "Kolumna 16";
            gridViewCheckBoxColumn1.Name = "kolumna16";
            gridViewCheckBoxColumn1.ReadOnly = true;
            gridViewCheckBoxColumn1.Width = 100;
            gridViewTextBoxColumn16.DataType = typeof(int);
            gridViewTextBoxColumn16.FieldName = "Pole17";
            gridViewTextBoxColumn16.HeaderText = "Kolumna 17";
            gridViewTextBoxColumn16.IsVisible = false;
            gridViewTextBoxColumn16.Name = "kolumna17";
            gridViewTextBoxColumn16.ReadOnly = true;
            gridViewTextBoxColumn16.Width = 100;
            gridViewTextBoxColumn17.FieldName = "Pole18";
            gridViewTextBoxColumn17.HeaderText = "Kolumna 18";
            gridViewTextBoxColumn17.IsVisible = false;
            gridViewTextBoxColumn17.Name = "kolumna18";
            gridViewTextBoxColumn17.ReadOnly = true;
            gridViewTextBoxColumn17.Width = 35;
            this.dgListy.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7,
            gridViewTextBoxColumn8,
            gridViewTextBoxColumn9,
            gridViewTextBoxColumn10,
            gridViewTextBoxColumn11,
            gridViewTextBoxColumn12,
            gridViewTextBoxColumn13,
            gridViewTextBoxColumn14,
            gridViewTextBoxColumn15,
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn16,
            gridViewTextBoxColumn17});
            this.dgListy.MasterTemplate.EnableFiltering = true;
            this.dgListy.MasterTemplate.EnableGrouping = false;
            this.dgListy.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgListy.Name = "dgListy";
            this.dgListy.ReadOnly = true;
            this.dgListy.Size = new System.Drawing.Size(1538, 450);
            this.dgListy.TabIndex = 0;
            this.dgListy.ThemeName = "Windows11";
            this.dgListy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgListy_KeyDown);
            // 
            // bWLoad
            // 
            this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
            this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
            // 
            // butPrzerwij
            // 
            this.butPrzerwij.Image = ((System.Drawing.Image)(resources.GetObject("butPrzerwij.Image")));
            this.butPrzerwij.Location = new System.Drawing.Point(779, 465);
            this.butPrzerwij.Margin = new System.Windows.Forms.Padding(5);
            this.butPrzerwij.Name = "butPrzerwij";
            this.butPrzerwij.Size = new System.Drawing.Size(225, 47);
            this.butPrzerwij.TabIndex = 1;
            this.butPrzerwij.Text = "Przerwij";
            this.butPrzerwij.ThemeName = "Windows11";
            this.butPrzerwij.Click += new System.EventHandler(this.butPrzerwij_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.butExport);
            this.panel1.Controls.Add(this.chkRaport);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(5, 465);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(764, 47);
            this.panel1.TabIndex = 2;
            // 
            // bWexport
            // 
            this.bWexport.WorkerReportsProgress = true;
            this.bWexport.WorkerSupportsCancellation = true;
            this.bWexport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWexport_DoWork);
            this.bWexport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWexport_ProgressChanged);
            this.bWexport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWexport_RunWorkerCompleted);
            // 
            // tLPMain
            // 
            this.tLPMain.ColumnCount = 2;
            this.tLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPMain.Controls.Add(this.dgListy, 0, 0);
            this.tLPMain.Controls.Add(this.butPrzerwij, 1, 1);
            this.tLPMain.Controls.Add(this.panel1, 0, 1);
            this.tLPMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPMain.Location = new System.Drawing.Point(0, 0);
            this.tLPMain.Margin = new System.Windows.Forms.Padding(4);
            this.tLPMain.Name = "tLPMain";
            this.tLPMain.RowCount = 2;
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tLPMain.Size = new System.Drawing.Size(1548, 517);
            this.tLPMain.TabIndex = 3;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(862, 249);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(4);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(210, 148);
            this.radWaitingBar1.TabIndex = 4;
            this.radWaitingBar1.Text = "";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsRingWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(62, 18);
            this.radWaitingBar1.WaitingSpeed = 50;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsRing;
            // 
            // dotsRingWaitingBarIndicatorElement1
            // 
            this.dotsRingWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsRingWaitingBarIndicatorElement1.Name = "dotsRingWaitingBarIndicatorElement1";
            this.dotsRingWaitingBarIndicatorElement1.Text = "";
            this.dotsRingWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsRingWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // s_flagi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1548, 517);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.tLPMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "s_flagi";
            this.Text = "Status zamówienia";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.s_flagi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRaport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgListy.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgListy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwij)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tLPMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
