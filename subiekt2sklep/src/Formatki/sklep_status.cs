/*
 * Loads unsent order status changes for one store and pushes each one out through
 * emoToolKit.Eksport.statusy, with an optional SMS and e-mail to the customer. On Load, bWload
 * runs ZaladujStatusy on a worker thread, filling lStatus and the static skuStatuses. Its
 * completion handler binds lStatus to the grid and, when wTle is set, starts bWexport at once;
 * otherwise the export button starts it. Export walks lStatus, sends each status, writes a log
 * row, updates the matching zamowienia row and fills lReport. uProdukty and the other settings
 * objects must be assigned before the form loads, because both workers read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using subiekt2sklep.model;
using System.ServiceModel;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;
using emoToolKit.Eksport;
using lormeVan;
using lormeVan.Set;
using bralaVik.Rejestry.Helpers;
using bralaVik.Helpers;
using lormeVan.Get;
using valroDex.Connection;
using Telerik.WinControls.UI;
using emoToolKit.ERP.raporty;
using subiekt2sklep.Formatki.Sklep;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_status : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// One entry is appended per row that Export processes without an exception; the list is
        /// handed to sklep_raport after an interactive export when chkRaport is ticked.
        /// </summary>
        private List<emoToolKit.ERP.raporty.status.Status> lReport = new List<emoToolKit.ERP.raporty.status.Status>();
        private int _idProgramu;
        /// <summary>
        /// When true the form runs unattended: export starts straight after loading, the form
        /// closes when export ends, and failures go to evLog instead of message boxes.
        /// </summary>
        public bool wTle;
        /// <summary>
        /// Store setting id; it filters the status query, the statusy and handlowcy lookups, and
        /// the zamowienia and wyslane rows, and it is passed to the connection and the export
        /// object.
        /// </summary>
        public int IdUstawienia;
        private string errMsg = string.Empty;
        private bool przerwij;
        private string typSklepu = string.Empty;
        private string raportPath = string.Empty;
        private bralaVik.Rejestry.Helpers.Produkty _uProdukty;
        private bralaVik.Rejestry.Helpers.Webserwis _uWebserwis;
        private bralaVik.Rejestry.Helpers.SMTP _uSMTP;
        private bralaVik.Rejestry.Helpers.SMS _uSMS;
        private bralaVik.Helpers.EventLogHelper _evLog;

        public int IdProgramu { get => _idProgramu; set => _idProgramu = value; }

        /// <summary>
        /// These settings objects are read without null checks in ZaladujStatusy,
        /// bWload_RunWorkerCompleted and Export, so they must be set before Load fires.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Produkty uProdukty { get => _uProdukty; set => _uProdukty = value; }
        public bralaVik.Rejestry.Helpers.Webserwis uWebserwis { get => _uWebserwis; set => _uWebserwis = value; }
        public bralaVik.Rejestry.Helpers.SMTP uSMTP { get => _uSMTP; set => _uSMTP = value; }
        public bralaVik.Rejestry.Helpers.SMS uSMS { get => _uSMS; set => _uSMS = value; }
        public bralaVik.Helpers.EventLogHelper evLog { get => _evLog; set => _evLog = value; }


        /// <summary>
        /// Filled on the bWload worker thread and read on the UI thread only after that worker
        /// completes; it is the grid's data source and the list Export iterates.
        /// </summary>
        List<ExportStatus> lStatus = new List<ExportStatus>();
        private string ConnStrEmo = string.Empty;
        private string ConnStr = string.Empty;

        /// <summary>
        /// Static, so every instance of the form shares it; each load replaces it, and each export
        /// object receives it.
        /// </summary>
        public static List<emoToolKit.Eksport.Interface.Zamowienia.SKUStatus> skuStatuses = new List<emoToolKit.Eksport.Interface.Zamowienia.SKUStatus>();

        /// <summary>
        /// Zero means "take the range from uProdukty.InvoicesFromBefore", which ZaladujStatusy
        /// resolves on the first load.
        /// </summary>
        private int Days = 0;
        private string UrlAPI = string.Empty;

        /// <summary>
        /// The arguments are stored before InitializeComponent runs; nothing is queried until Load.
        /// </summary>
        public sklep_status(string connStrEmo, string connStr, int days, string urlAPI)
        {
            ConnStrEmo = connStrEmo;
            ConnStr = connStr;
            Days = days;
            UrlAPI = urlAPI;

            InitializeComponent();
        }

        private void sklep_status_Load(object sender, EventArgs e)
        {
            // Makes F1 on this form open the named topic in webhelp.chm.
            var help = new HelpProvider();
            help.HelpNamespace = "webhelp.chm";
            help.SetHelpNavigator(this, HelpNavigator.Topic);
            help.SetHelpKeyword(this, @"sklepy/produkty-parametry/statusy-zamowien.html");

            // The spinner covers panel while the list loads; bWload_RunWorkerCompleted stops and
            // hides it again.
            radWaitingBar1.ShowText = true;
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();

            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Reports a failed load: in interactive mode it shows a message, disables the export
        /// button and makes the panel visible; in background mode it only writes an error entry,
        /// and only if evLog is set.
        /// </summary>
        private void BrakStatusu()
        {
            if (wTle == false)
            {
                MessageBox.Show(this, "Import statusów nie powiódł się.", "Brak statusów do eksportu", MessageBoxButtons.OK, MessageBoxIcon.Information);
                butExport.Enabled = false;
                panel.Visible = true;
            }
            else
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Import statusów nie powiódł się.", EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread, so ZaladujStatusy must not touch controls.
        /// </summary>
        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            ZaladujStatusy();
        }

        /// <summary>
        /// Runs two queries: a raw SQL query for the pending status rows into lStatus, then the
        /// store's SKU mapping into skuStatuses. Any exception is caught, so a failed load leaves
        /// the lists with their earlier contents.
        /// </summary>
        public void ZaladujStatusy()
        {
            try
            {
                // The fallback is written back into Days, so later reloads on the same form reuse
                // it instead of rereading the setting.
                if (Days == 0)
                {
                    Days = uProdukty.InvoicesFromBefore;
                }
                // This context uses the connection string from Form1.GetConnStr, while the SKU
                // lookup below uses ConnStrEmo.
                using (var ctx = new ralrotro(Form1.GetConnStr(10)))
                {
                    // When set, the query gets a lz_Sklep=1 clause and an extra condition
                    // requiring lz_SklepID to be non-null and different from the store id;
                    // otherwise the clause is lz_Sklep=0 and no extra condition is added.
                    bool CheckboxZamowieniaReady4Send = uProdukty.wysylajTylkozeSklepZamoCheckBox;
                    // The text that ConfigurationManager.GetWartosc returns for IdProgramu, given
                    // the built-in query, is used as a format string: {0} is IdUstawienia, {1} the
                    // lz_Sklep clause, {2} the day count, {3} the optional extra condition. For
                    // example, Days = 7 gives RealizationDate between seven days ago and now.
                    var cfg = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "SELECT \r\n\r\nIIF(cn_Id=-1,0,1) AS [cn_Id] \r\n,case when cn_Id IN (1, 4, 3) THEN  0 ELSE 1 END as App \r\n,(SELECT COUNT(*) FROM [s2s383_demo2].[dbo].[handlowcy] handlowcy WHERE han_Sklep = {0}) AS berp \r\n,[dbo].[st_log_status].[StateID] AS StateID \r\n,[dbo].[st_log_status].[Id] AS Id \r\n,[dbo].[st_log_status].[GUID] AS GUID \r\n,[dbo].[st_log_status].[RealizationDate] AS RealizationDate \r\n,[dbo].[st_log_status].[OrderNumber] AS OrderNumber \r\n,[s2s383_demo2].[dbo].[statusy].[st_SklepId] AS st_SklepId\r\nFROM [s2s383_demo2].[dbo].[statusy] statusy \r\nINNER JOIN [dbo].[st_log_status] \r\nON [s2s383_demo2].[dbo].[statusy].[st_Grupa] = [dbo].[st_log_status].[StateID] \r\nLEFT JOIN [s2s383_demo2].[dbo].[zamowienia] zamowienia ON zamowienia.lz_Zamowienie = [dbo].[st_log_status].[Id] \r\nLEFT JOIN [s2s383_demo2].[dbo].[handlowcy] handlowcy ON handlowcy.han_Sklep = {0} \r\nWHERE \r\ncn_Id=1 AND \r\n[dbo].[st_log_status].[IsExported] = 0 AND \r\n[dbo].[st_log_status].[RealizationDate] BETWEEN DATEADD(DAY,-{2},GETDATE()) AND GETDATE() AND \r\nst_SklepId = {0}{3} AND \r\n(([st_Extended] IS NOT NULL AND 1=2) OR \r\n([st_Extended] IS NULL AND 1=1)) \r\nGROUP BY cn_Id,cn_Typ,[st_log_status].[StateID],[st_log_status].[Id],[st_log_status].[GUID],[st_log_status].[RealizationDate],[st_log_status].[OrderNumber],[zamowienia].[lz_Sklep],[zamowienia].[lz_SklepID],[zamowienia].[lz_Serwer],[zamowienia].[lz_Zrealizowano],[zamowienia].[lz_Usunieto],[han_Sklep],[st_SklepId] \r\nORDER BY [st_log_status].[RealizationDate],[st_log_status].[Id] ASC"), IdUstawienia.ToString(), (CheckboxZamowieniaReady4Send ? "[zamowienia].[lz_Sklep]=1" : "[zamowienia].[lz_Sklep]=0"), Days, (CheckboxZamowieniaReady4Send ? string.Format(" AND (lz_SklepID IS NOT NULL AND lz_SklepID <> N'{0}')", IdUstawienia.ToString()) : string.Empty));
                    // SqlQuery maps result columns to ExportStatus properties by name; properties
                    // with no matching column keep their default values.
                    lStatus = ctx.Database.SqlQuery<subiekt2sklep.Formatki.sklep_status.ExportStatus>(cfg).ToList();
                }
                using (var ctx = new ralrotro(ConnStrEmo))
                {
                    // st_SklepId null becomes 0 in the mapping.
                    skuStatuses = ctx.statusy.Where(x => x.st_Sklep == IdUstawienia).Select(x => new emoToolKit.Eksport.Interface.Zamowienia.SKUStatus()
                    {
                        Id = x.st_SklepId ?? 0,
                        SKU = x.st_SKU
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                // The message is only stored here; the completion handler decides whether to go on
                // based on uProdukty.StatusZakonczenia.
                errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Runs on the UI thread once loading ends. A StatusZakonczenia of zero or less is treated
        /// as a failed load: BrakStatusu is called and the form closes.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (uProdukty.StatusZakonczenia > 0)
            {
                try
                {
                    dGVzam.DataSource = lStatus;
                    panel.Visible = true;
                    // In background mode the form is disabled and the export starts immediately.
                    if (wTle == true)
                    {
                        butPrzerwa.Enabled = true;
                        butExport.Enabled = false;
                        this.Enabled = false;
                        bWexport.ReportProgress(1, "Włączenie trybu wysyłania statusów ...");
                        bWexport.RunWorkerAsync();
                    }
                }
                catch (Exception)
                {
                    // If binding or starting the export throws, the form simply closes.
                    this.Close();
                }
            }
            else
            {
                BrakStatusu();
                this.Close();
            }
            // Reached in every branch, so the spinner never stays running after a load.
            radWaitingBar1.StopWaiting();
            radWaitingBar1.Visible = false;
        }

        /// <summary>
        /// Export runs only when the loaded list has rows. Calling RunWorkerAsync while bWexport is
        /// still busy throws InvalidOperationException, which lands in the catch below and is shown
        /// to the user.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            if (lStatus.Count > 0)
            {
                try
                {
                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.StartWaiting();
                    bWexport.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Wyślij statusy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(this, "Tabela ze statusami jest pusta.", "Tabela", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Raises the flag and asks bWexport to cancel.
        /// </summary>
        private void butPrzerwa_Click(object sender, EventArgs e)
        {
            przerwij = true;
            bWexport.CancelAsync();
        }

        /// <summary>
        /// The worker itself is passed on so Export can report progress through it.
        /// </summary>
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            Export(worker);
        }

        /// <summary>
        /// Opens the program connection and, if it opens, processes every lStatus row in order. An
        /// exception for one row is logged and that row is skipped, so the loop goes on with the
        /// rest. Progress is reported after each row.
        /// </summary>
        public void Export(BackgroundWorker bw)
        {
            // licznik starts at 1 so that the progress value after the last row equals iloscdok,
            // which bWexport_ProgressChanged turns into 100%.
            int iloscdok = lStatus.Count;
            int licznik = 1;
            // Setting values used to pick the store status and tag for each row: the invalidation
            // pair for rows whose state is Unified, the completion pair for all others.
            int statusZakonczenia = uProdukty.StatusZakonczenia;
            int StatusUnii = uProdukty.StatusUniewaznienia;
            int tagZakonczenia = uProdukty.TagZakonczenia;
            int TagUnii = uProdukty.TagUniewaznienia;
            using (var conn = lormeVan.Set.Fabryka.GetConn(IdProgramu))
            {
                // With OnlyOneConnection a fresh GUID is created for this connection; otherwise
                // GUID is empty.
                conn.Dane = new lormeVan.Set.Connection.Wejcie()
                {
                    AppConfig = new DbConfigParameters(),
                    DefaultConfig = new DbConfigParametersDefault(),
                    IdUstawienia = IdUstawienia,
                    GUID = (uProdukty.OnlyOneConnection) ? Guid.NewGuid().ToString() : string.Empty,
                    UrlAPI = UrlAPI
                };
                // When Open returns false, no row is processed, and Commit below is still called.
                if (conn.Open() == true)
                {
                    using (var ctx = new ralrotro(ConnStrEmo))
                    {
                        // The store's statuses and sales reps are loaded once and then looked up
                        // in memory for each row.
                        var statusy = ctx.statusy.Where(x => x.st_Sklep == IdUstawienia).ToList();
                        var handlowcy = ctx.handlowcy.Where(x => x.han_Sklep == IdUstawienia).ToList();
                        foreach (var dr in lStatus)
                        {
                            int statusID = 0;
                            emoToolKit.ERP.raporty.status.Status rSt = new emoToolKit.ERP.raporty.status.Status();
                            rSt.Czas = DateTime.Now;
                            rSt.Identyfikator = dr.Id;
                            // Enum ToString gives the member name, so StateID must hold exactly
                            // "Unified" to select StatusUnii; any other value, including null,
                            // selects statusZakonczenia.
                            statusID = dr.StateID == emoToolKit.Eksport.Interface.Status.Statusy.Unified.ToString() ? StatusUnii : statusZakonczenia;
                            rSt.Status_zam = statusID;
                            rSt.Numer = dr.Numer;

                            try
                            {
                                int tagID = dr.StateID == emoToolKit.Eksport.Interface.Status.Statusy.Unified.ToString() ? TagUnii : tagZakonczenia;
                                int idZrodlo = dr.Id;
                                bool czySend = false;
                                var HandlowiecId = 0;
                                string numerpelny = string.Empty;
                                string nrpelnyfa = string.Empty;
                                string Mail = string.Empty;
                                string Mail2 = string.Empty;
                                string HandlowiecTelefon = string.Empty;
                                // Fetches the document's full number and invoice number through
                                // the open connection; numerpelny later decides whether an e-mail
                                // can be sent.
                                var nry = lormeVan.Set.Zamowienia.ImportDokumentu.GetNumery(IdProgramu, idZrodlo, conn);
                                numerpelny = nry.NrPelny;
                                nrpelnyfa = nry.NrPelnyFa;
                                // Finds the store status whose st_SklepId equals the chosen status
                                // id; when none matches, Message stays null and the
                                // message-building block is skipped.
                                var item = statusy.Where(x => x.st_SklepId == statusID).FirstOrDefault();
                                emoToolKit.ERP.baza.Message Message = null;
                                bool exSMS = false; bool exMailHtml = false;
                                if (item != null)
                                {
                                    Message = new emoToolKit.ERP.baza.Message();
                                    Message.Komunikat = item.st_Komunikat;
                                    Message.Subject = item.st_Subject;
                                    Message.HTML = item.st_HTML;
                                    Message.msgSMS = item.st_msgSMS;
                                    Message.zmNrSubiekt = dr.Numer;
                                    // Recipient address for the customer e-mail, looked up by
                                    // source document and store.
                                    Mail = emoToolKit.ERP.baza.statusy.GetMail(idZrodlo, IdUstawienia, ConnStrEmo);
                                    exMailHtml = uProdukty.SendMail;
                                    HandlowiecId = dr.Handlowiec;
                                    exSMS = item.st_SMS.GetValueOrDefault();
                                    Mail2 = item.st_Email;
                                    // The sales rep is matched by han_Id from the row's
                                    // Handlowiec; when no rep matches, the phone placeholder stays
                                    // empty.
                                    var handel = handlowcy.Where(x => x.han_Id == HandlowiecId).FirstOrDefault();
                                    if (handel != null)
                                    {
                                        HandlowiecTelefon = handel.han_Telefon;
                                    }
                                    Message.zmNrFaktura = nrpelnyfa;
                                    Message.zmNrSubiekt = dr.Numer;
                                    Message.zmNrSklep = dr.NumerOrg;
                                    Message.zmBrutto = dr.Brutto.ToString();
                                    Message.zmDataDok = dr.Data;
                                    Message.zmKontrahent = dr.Kontrahent;
                                    Message.zmWaluta = dr.Waluta;
                                    Message.zmTelefonHandlowca = HandlowiecTelefon;
                                    // Make is called after every zm* field is set, so the message
                                    // texts can use the document values.
                                    Message.Make();
                                }
                                // EXPORT 
                                emoToolKit.Eksport.statusy exportstatus = new emoToolKit.Eksport.statusy("SRV", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
                                // A missing store order id is sent as 0.
                                exportstatus.Input = new emoToolKit.Eksport.Interface.Status.Status()
                                {
                                    Id = statusID,
                                    OrderId = dr.SklepId ?? 0,
                                    OrderNumer = dr.SklepNumer,
                                    DokumentSubiekt = idZrodlo,
                                    DokumnetSubiektNumer = dr.Numer,
                                    GUID = dr.GUID,
                                    TagID = tagID,
                                    EnableURLEncode = uProdukty.EnableUrlEncode
                                };
                                exportstatus.SKUStatuses = skuStatuses;
                                // An empty store message falls back to the "komunikat" entry in
                                // appSettings.
                                if (string.IsNullOrEmpty(Message.Komunikat))
                                {
                                    exportstatus.Input.Komunikat = System.Configuration.ConfigurationManager.AppSettings["komunikat"].ToString();
                                }
                                else
                                {
                                    exportstatus.Input.Komunikat = Message.Komunikat;
                                }
                                // Everything from here to the end of this branch happens only
                                // after the store accepted the status: logging, the order update,
                                // SMS and e-mail.
                                if (exportstatus.Wyslij2() == true)
                                {
                                    // The log text names the new status by item.st_Nazwa; the
                                    // prefix differs for Unified rows.
                                    string log = string.Format("Status z PRZYJĘTO zmieniony na \"{0}\"", item.st_Nazwa);
                                    if (dr.StateID == emoToolKit.Eksport.Interface.Status.Statusy.Unified.ToString())
                                    {
                                        log = string.Format("Status z UNIEWAŻNIONO zmieniony na \"{0}\"", item.st_Nazwa);
                                    }
                                    // One wyslane row is written per accepted status, keyed by
                                    // document and store.
                                    ctx.SingleInsert(new wyslane() { log_Data = DateTime.Now, log_Dokument = dr.Id, log_Sklep = IdUstawienia, log_Typ = 2, log_Msg = log });

                                    // Unified marks the local order row as deleted and not
                                    // realised; any other state marks it realised and not deleted.
                                    // A missing row is skipped.
                                    var row = ctx.zamowienia.Where(x => x.lz_Zamowienie == dr.Id && x.lz_Sklep == IdUstawienia).FirstOrDefault();
                                    if (row != null)
                                    {
                                        if (dr.StateID == emoToolKit.Eksport.Interface.Status.Statusy.Unified.ToString())
                                        {
                                            row.lz_Zrealizowano = false;
                                            row.lz_Usunieto = true;
                                        }
                                        else
                                        {
                                            row.lz_Zrealizowano = true;
                                            row.lz_Usunieto = false;
                                        }
                                        ctx.SingleUpdate(row);
                                    }

                                    // The value returned by emoToolKit.ERP.SMS.GetSubiektMail for
                                    // the document is used as the SMS recipient.
                                    string tel = emoToolKit.ERP.SMS.GetSubiektMail(dr.Id, ConnStr);
                                    // An SMS is sent only when the status allows it, SMS is
                                    // switched on in uSMS and a recipient was found. A failed send
                                    // is only logged and does not change the report entry.
                                    if (exSMS == true && uSMS.On == true && tel != string.Empty)
                                    {
                                        var SMS = new emoToolKit.ERP.SMS(uSMS, IdUstawienia);
                                        if (SMS.Send(tel, Message.msgSMS) == false)
                                        {
                                            if (evLog != null)
                                            {
                                                evLog.WriteEntry("Błąd SMS: " + SMS.ErrMsg, EventLogEntryType.Error);
                                            }
                                        }
                                    }

                                    // An e-mail needs all of these: SendMail on, a non-blank
                                    // subject, a body or HTML, a customer address and a non-blank
                                    // full document number. When any is missing no mail is tried
                                    // and rSt.Komunikat stays unset.
                                    if (exMailHtml == true && !string.IsNullOrWhiteSpace(Message.Subject))
                                    {
                                        if (!string.IsNullOrWhiteSpace(Message.Komunikat) || !string.IsNullOrWhiteSpace(Message.HTML))
                                        { 
                                            if (Mail != string.Empty)
                                            {
                                                if (!string.IsNullOrWhiteSpace(numerpelny))
                                                {
                                                    emoToolKit.ERP.email Email = new emoToolKit.ERP.email(uSMTP.Pwd, uSMTP.User, uSMTP.Mail, uSMTP.Host, Mail, uSMTP.SMTPSSL, uSMTP.SMTPTLS, uSMTP.Port);
                                                    // The default subject is used only when
                                                    // Message.Subject is empty.
                                                    Email.Subject = Email.Subject = Message.Subject != string.Empty ? Message.Subject : "Aktualizacja statusu zamówienia";
                                                    if (Mail2 != string.Empty)
                                                    {
                                                        // The status's own e-mail address gets a blind copy.
                                                        Email.BCC = Mail2;
                                                    }
                                                    Email.Body = Message.Komunikat;
                                                    // A non-empty HTML text switches the mail to HTML;
                                                    // the plain Komunikat is still set as Body.
                                                    if (Message.HTML != string.Empty)
                                                    {
                                                        Email.isHTML = true;
                                                        Email.HTML = Message.HTML;
                                                    }
                                                    else
                                                    {
                                                        Email.isHTML = false;
                                                    }
                                                    // The report entry gets the mail error, or "OK" on
                                                    // success.
                                                    if (!Email.Send(Mail, null))
                                                    {
                                                        rSt.Komunikat = Email.ErrMsg;
                                                        if (evLog != null)
                                                        {
                                                            evLog.WriteEntry(string.Format("Nie udało się wysłać wiadomości e-mail.\nBłąd: {0}", Email.ErrMsg), EventLogEntryType.Error);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        rSt.Komunikat = "OK";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // An accepted status is reported as both sent and received.
                                    rSt.Wyslano = true;
                                    rSt.Odebrano = true;
                                }
                                else
                                {
                                    // A rejected status counts as sent but not received, with the
                                    // export object's error as its message.
                                    rSt.Wyslano = true; rSt.Odebrano = false;
                                    rSt.Komunikat = exportstatus.ErrMsg;
                                }
                                // Only rows that got here without an exception appear in the
                                // report.
                                lReport.Add(rSt);
                            }
                            catch (Exception exe)
                            {
                                if (evLog != null)
                                {
                                    evLog.WriteEntry(string.Format("Błąd wysyłki statusu:\n{0}", exe.Message.ToString()), EventLogEntryType.Error);
                                }
                            }
                            // Reported for every row, including failed ones; the text shows the
                            // position, for example "Statusy [3/8]".
                            bw.ReportProgress(licznik, string.Format(("Statusy [{0}/{1}]"), licznik.ToString(), iloscdok.ToString()));
                            licznik++;
                        }
                    }
                }
                // Commits on the program connection once the rows have been processed.
                conn.Commit();
            }
        }

        /// <summary>
        /// Runs on the UI thread. ProgressPercentage holds the row counter, not a percentage, so it
        /// is scaled by the list size here.
        /// </summary>
        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            decimal prg = 0;
            int ile = lStatus.Count();
            if (ile > 0)
            {
                // The decimal casts avoid integer division: for row 3 of 8, 3/8 would be 0, while
                // the decimal result is 0.375 × 100 = 37.50.
                prg = Math.Round((decimal)e.ProgressPercentage / (decimal)ile * 100, 2);
                radWaitingBar1.Text = string.Format("Eksportowanie [{0}%] ...", prg);
            }
        }

        /// <summary>
        /// Runs on the UI thread after export. In background mode the form closes; in interactive
        /// mode the optional report opens modally first, then the list is reloaded through bWload.
        /// </summary>
        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            if (this.wTle == false)
            {
                if (chkRaport.Checked)
                {
                    sklep_raport f = new sklep_raport();
                    f.Flagi = lReport;
                    f.ShowDialog();
                }
            }
            if (this.wTle == true)
            {
                this.Close();
            }
            else
            {
                // The reload uses the same path as Load, so the grid is rebound when bWload
                // completes.
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bWload.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Replaces the grid's default copy, which is always cancelled, with the text of the
        /// current cell only; a null cell puts nothing on the clipboard.
        /// </summary>
        private void dGVzam_Copying(object sender, GridViewClipboardEventArgs e)
        {
            e.Cancel = true;
            if (dGVzam.CurrentCell.Value != null)
            {
                e.DataObject.SetData(DataFormats.Text, false, dGVzam.CurrentCell.Value.ToString());
            }
        }


        /// <summary>
        /// Row type for the raw SQL result. Property names must match the query's column names for
        /// SqlQuery to fill them, and the grid columns bind to the same names.
        /// </summary>
        public class ExportStatus
        {
            int _id;
            string _numer;
            string _numerorg;
            /// <summary>
            /// Kept as text even though the grid shows it in a date column; Export passes it
            /// unchanged to the message.
            /// </summary>
            string _data;
            int _handlowiec;
            string _telefon;
            string _kontrahent;
            string _waluta;
            decimal _brutto;
            /// <summary>
            /// Nullable because the store order id may be missing; Export sends 0 in that case.
            /// </summary>
            long? _sklepId;
            string _sklepNumer;
            string _guid;
            string _stateId;

            public int Id { get { return _id; } set { _id = value; } }
            public string Numer { get { return _numer; } set { _numer = value; } }
            public string NumerOrg { get { return _numerorg; } set { _numerorg = value; } }
            public string Data { get { return _data; } set { _data = value; } }
            public int Handlowiec { get { return _handlowiec; } set { _handlowiec = value; } }
            public string Telefon { get { return _telefon; } set { _telefon = value; } }
            public string Kontrahent { get { return _kontrahent; } set { _kontrahent = value; } }
            public string Waluta { get { return _waluta; } set { _waluta = value; } }
            public decimal Brutto { get { return _brutto; } set { _brutto = value; } }
            public long? SklepId { get { return _sklepId; } set { _sklepId = value; } }
            public string SklepNumer { get { return _sklepNumer; } set { _sklepNumer = value; } }
            public string GUID { get { return _guid; } set { _guid = value; } }
            public string StateID { get { return _stateId; } set { _stateId = value; } }
        }
    }
}
