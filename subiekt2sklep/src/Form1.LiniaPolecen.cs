/*
 * Runs a single command that was given on the command line, once the worker that read the
 * command-line settings has finished, and then closes the application if asked. It reads the
 * command from parametryLiniiPolecen.Polecenie and dispatches it to a form or a static routine for
 * the current shop setting (SklepId), with every form put into background mode through wTle. The
 * sqlCmd flag decides how a form runs: when set, its load and export methods are called directly;
 * otherwise the form is shown as a modal dialog. Most cases first check the license and the
 * relevant connection, and log the reason to the event log when a check fails. Some cases set
 * parametryLiniiPolecen.ExitCode, which becomes the process exit code at the end.
 */
using AllegroDescriptionEditor;
using AllegroDescriptionEditor.Helpers;
using allegro_api.Formatki;
using allegro_api.Formatki.Allegro;
using allegro_api.Helpers;
using valroDex.Connection.Configuration;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using lormeVan.Get.Query;
using emoToolKit;
using emoToolKit.Eksport;
using emoToolKit.formatki;
using emoToolKit.Parcel.Formatki;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using Flag = emoToolKit.Parcel.Formatki.UniversalControl.Flag;
using Order = subiekt2sklep.Formatki.Przesylki.UniversalControl.Order;
using InuputMakeShipping = subiekt2sklep.Formatki.Przesylki.UniversalControl.InuputMakeShipping;
using Orders_cs = subiekt2sklep.Formatki.Przesylki.Orders_cs;
using subiekt2sklep.Formatki;
using subiekt2sklep.Formatki.Sklep;
using subiekt2sklep.Formatki.Subiekt;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Diagnostics.Eventing;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics.Tracing;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceProcess;
using System.Windows.Forms;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs the command only when a shop setting is selected (SklepId &gt; 0) and the Close
        /// flag is off. When Close and Exit are both set, it only logs and closes with the current
        /// exit code. When SklepId is 0 or negative and Close is off, neither branch runs, so
        /// nothing is executed and the form stays open.
        /// </summary>
        private void bWliniaPolecen_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Informational entries in this method are written only when uProdukty.ErrorLogCmd is
            // on. Error, warning and critical entries are written unconditionally, as are the few
            // informational entries not wrapped in this check.
            if (uProdukty.ErrorLogCmd) evLog().WriteEntry(ErrorsMessage.TrybWykonaniaPoczatek, EventType.Information);
            // Everything down to the final exit step depends on this guard; the other branch only
            // handles the close-without-setting case.
            if (SklepId > 0 && !parametryLiniiPolecen.Close)
            {
                // In exit mode the window title shows the setting name and version, for example
                // "Shop A - 1.2" when Ustawienie is "Shop A" and MyVersion is "1.2".
                if (parametryLiniiPolecen.Exit) Text = string.Format("{0} - {1}", parametryLiniiPolecen.Ustawienie, MyVersion);

                // prog and isLicense are read once here and reused by many cases. The Flagi,
                // AllegroParowanie and KopiaBazyDanych checks read the IsLicense property again
                // instead of this snapshot.
                var prog = GetProgram();
                var isLicense = IsLicense;
                // The shop web connection is checked once for every command before the switch,
                // even for Serwis, Help or the Allegro commands, which do not use the result. The
                // Allegro cases test their own connection with checkAllegroConnection.
                var isWebConnection = checkWebConnection();
                // isWebserwis, result, warehouse, priceList and whyIDontAbort start with neutral
                // values. Only the ParagonyImport and FakturyImport cases reassign them and read
                // them back to decide whether to run and which failure reason to report.
                var isWebserwis = false;
                var result = new ResultLicense();
                var warehouse = 0;
                var priceList = 0;
                var whyIDontAbort = string.Empty;
                // Stays false unless an Allegro case calls checkAllegroConnection, so each Allegro
                // case must assign it before its own license check.
                var isAllegroConnection = false;
                // This method wires the handlers into bW but never calls RunWorkerAsync on it.
                // Instead it is handed as a progress and cancellation carrier to Scheduler, the
                // sklep_zam load and export inputs, sklep_receipt, a_parowanie.Zaladuj and
                // a_aukcje_nowe.
                var bW = new BackgroundWorker();
                bW.WorkerReportsProgress = true;
                bW.WorkerSupportsCancellation = true;
                bW.ProgressChanged += new ProgressChangedEventHandler(Bw_ProgressChanged);
                bW.DoWork += new DoWorkEventHandler(Bw_DoWork);
                bW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw_RunWorkerCompleted);

                var program = GetProgram();
                // One configuration object is shared as AppConfig by Scheduler, AddToERP,
                // CheckWaybills, s_produkty, a_zamowienia, a_document and a_aukcje_nowe.
                // ZamowieniaImport builds its own DbConfigParameters instances instead.
                IDbConnectionConfigurationParameters configParam = new DbConfigParameters();
                // Connection string to the database named by App.ConnectionEmo.Baza. It is used
                // directly by Scheduler and SendShipingInfoToERP, while the other cases call
                // GetConnStr again with the same argument.
                var connStrEmo = GetConnStr(App.ConnectionEmo.Baza);
                var erpDb = GetERPDatabase();
                var wersjaNexo = string.Empty;
                // wersjaNexo is filled only for the NexoSQL program and stays empty for any other
                // program. It is then passed to the GetURL overload taking uProdukty and to the
                // order, receipt and invoice export inputs.
                if (program == bralaVik.nProgram.Program.NexoSQL) wersjaNexo = PrzygotujProgramPodWersjeNexo(evLog());

                if (uProdukty.ErrorLogCmd) evLog().WriteEntry(string.Format("Polecenie: {0}", GetAction(parametryLiniiPolecen.Polecenie)), EventType.Information);

                // A command value with no matching case does nothing inside the switch, but it
                // still reaches the end-of-run log and the exit step below.
                switch (parametryLiniiPolecen.Polecenie)
                {
                    // Serwis opens the sql_query form as a non-modal MDI child, so this handler
                    // returns immediately. Serwis is excluded from the automatic close at the end,
                    // so the window stays open.
                    case parametryLiniiPolecen.Polecenia.Serwis:
                        var sql_q = new sql_query();
                        sql_q.MdiParent = this;
                        sql_q.Show();
                        break;
                    case parametryLiniiPolecen.Polecenia.LicenseForBSW:
                        // Runs CheckFileBWS with the event log and does nothing else. No license
                        // or connection check comes first.
                        CheckFileBWS(evLog());
                        break;
                    case parametryLiniiPolecen.Polecenia.Scheduler:
                        // Packs the current registries, connection data and worker into one
                        // InputScheduler. QueryFlag passes the raw FlagaParcel configuration
                        // value, whereas SendShipingInfoToERP formats that same value with the ERP
                        // database name first. OneOrderIDs carries any IDs given on the command
                        // line.
                        Scheduler(new InputScheduler()
                        {
                            UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId),
                            uDeliveryMain = uDelivery,
                            EmoProgramName = App.ConnectionEmo.User,
                            PolePaczki = uProdukty.PolePaczki,
                            PoleSpedytor = uProdukty.PoleSpedytor,
                            UserBSW = uLicencjaModule(LicencjaModule).User,
                            QueryFlag = ConfigurationManager.GetWartosc(prog, "FlagaParcel"),
                            ErpDB = GetERPDatabase(),
                            connStrEmo = connStrEmo,
                            appConf = configParam,
                            ErrorCmd = uProdukty.ErrorLogCmd,
                            evLog = evLog(),
                            IdProgramu = GetProgram(),
                            IdUstawienia = SklepId,
                            UserID = uProdukty.UzytkownikId,
                            bw = bW,
                            IsCheckFileBWS = IsCheckFileBWS,
                            uProdukty = uProdukty,
                            uWebserwis = uWebserwis,
                            uFTP = uFTP,
                            uSMTP = uSMTP,
                            OneOrderIDs = parametryLiniiPolecen.OneOrderIDs
                        });
                        break;
                    case parametryLiniiPolecen.Polecenia.SendShipingInfoToERP:
                        // Collects the waybills this shop marked for later transfer to the ERP and
                        // hands them to Orders_cs.AddToERP in one batch.
                        var orders = new List<Order>();
                        // The FlagaParcel configuration value is used as a format string whose {0}
                        // receives the ERP database name, and the result is run as a raw SQL query
                        // below.
                        var sql_waybill = string.Format(global::lormeVan.Get.Query.ConfigurationManager.GetWartosc(prog, "FlagaParcel"), GetERPDatabase());
                        var flaga = new List<Flag>();
                        // The context is disposed at the end of the block, so both the flag list
                        // and the order list are fully materialized with ToList inside it.
                        using (ralrotro db = new ralrotro(connStrEmo))
                        {
                            // Maps each row of the raw query onto Flag. Column names must match
                            // Flag's properties for values to be filled.
                            flaga = db.Database.SqlQuery<Flag>(sql_waybill).ToList();
                            // Only waybills of the current setting with LaterAddToERP explicitly
                            // true are taken; a null or false flag excludes the row.
                            var waybills = db.Waybills.Where(w => w.Setting == SklepId && w.LaterAddToERP == true).ToList();
                            foreach (var way in waybills)
                            {
                                // Nullable waybill columns fall back to 0. For example, a waybill
                                // with DocumentId 120, FlagId null and ShippingERP 4 becomes an
                                // Order with Id 120, ChangeFlag 0 and ChangeShippingERP 4. Every
                                // order is marked IsSent.
                                orders.Add(new Order()
                                {
                                    Id = way.DocumentId ?? 0,
                                    Number = way.DocumentNumber,
                                    TrackingNumber = way.TrackingNumber,
                                    ChangeFlag = way.FlagId ?? 0,
                                    ChangeShippingERP = way.ShippingERP ?? 0,
                                    IsSent = true
                                });
                            }
                        }
                        // With no qualifying waybills, AddToERP is not called and only an
                        // informational entry is written, unconditionally.
                        if (orders.Count > 0)
                        {
                            // bw is the worker whose completion raised this handler, cast from
                            // sender, not the local bW; the cast throws if sender is not a
                            // BackgroundWorker. IdUstawienia comes from
                            // parametryLiniiPolecen.Sklep rather than SklepId.
                            Orders_cs.AddToERP(new InuputMakeShipping()
                            {
                                UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId),
                                OnlyOneConnection = uProdukty.OnlyOneConnection,
                                lFlags = flaga,
                                EmoAppVersion = GetAppVersion(),
                                EmoUserID = EmoUser?.Id,
                                CollectDataAndSuggest = uDelivery.CollectDataAndSuggest,
                                CreateManualWZ = uDelivery.CreateManualWZ,
                                uDeliveryMain = uDelivery,
                                AppConfig = configParam,
                                UserID = uProdukty.UzytkownikId,
                                bw = (BackgroundWorker)sender,
                                evLog = evLog(),
                                lOrders = orders,
                                IdProgramu = prog,
                                IdUstawienia = parametryLiniiPolecen.Sklep,
                                ERPDB = erpDb,
                                EmoProgramName = App.ConnectionEmo.User,
                                PolePaczki = uProdukty.PolePaczki,
                                PoleSpedytor = uProdukty.PoleSpedytor,
                            }, connStrEmo);
                        }
                        else evLog().WriteEntry("Wrzutka - ...[3]", EventLogEntryType.Information);
                        break;
                    // WaybillState checks waybills from the last d days and defaults to 1 day. For
                    // example, Days 0 gives 1 and Days 14 gives 14.
                    case parametryLiniiPolecen.Polecenia.WaybillState:
                        var d = 1;
                        if (parametryLiniiPolecen.Days > 0) d = parametryLiniiPolecen.Days;
                        // ForceUpdate is passed straight through. UserID here is
                        // uProdukty.Pracownik, whereas the other cases use uProdukty.UzytkownikId.
                        WayBill_cs.CheckWaybills(d, parametryLiniiPolecen.ForceUpdate, new WayBill_cs.InputCheckWaybill()
                        {
                            UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId),
                            OnlyOneConnection = uProdukty.OnlyOneConnection,
                            AppConfig = configParam,
                            ConnStrEmo = GetConnStr(App.ConnectionEmo.Baza),
                            EmoProgramName = App.ConnectionEmo.User,
                            IdProgramu = prog,
                            IdUstawienia = SklepId,
                            evLog = evLog(),
                            UserID = uProdukty.Pracownik,
                            ErrorLogCmd = uProdukty.ErrorLogCmd,
                            EnableDebug = uDelivery.EnableDebug
                        });
                        break;
                    case parametryLiniiPolecen.Polecenia.Help:
                        // Like Serwis, Help opens a non-modal MDI child and is excluded from the
                        // automatic close below, so the help window remains visible.
                        help h = new help();
                        h.MdiParent = this;
                        h.Show();
                        break;
                    #region Stany
                    case parametryLiniiPolecen.Polecenia.Stany:
                        // Each shop case from here uses the same gate: both the license snapshot
                        // and the shop web connection must hold. When both fail, the connection
                        // message wins over the license message.
                        if (isLicense && isWebConnection)
                        {
                            sub_stany dostawa = null;
                            try
                            {
                                // The form is configured only through properties, with wTle and
                                // the Roznica threshold from ProduktyRoznica set before either
                                // path runs.
                                dostawa = new sub_stany();
                                dostawa.IdProgramu = GetProgram();
                                dostawa.uWebserwis = uWebserwis;
                                dostawa.IdUstawienia = SklepId;
                                dostawa.evLog = evLog();
                                dostawa.uProdukty = uProdukty;
                                dostawa.uLicencja = uLicencja;
                                dostawa.wTle = true;
                                dostawa.Roznica = parametryLiniiPolecen.ProduktyRoznica;
                                // In command-line mode Zaladuj must run before Export, which
                                // receives the form's own bWexport worker. Otherwise the form runs
                                // as a modal dialog and the user drives it.
                                if (sqlCmd)
                                {
                                    dostawa.Zaladuj();
                                    dostawa.Export(dostawa.bWexport);
                                }
                                else dostawa.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                // Only the exception message is logged. The exit code is not
                                // changed, so a failed run still ends with whatever ExitCode
                                // already holds.
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                // Only the local reference is cleared here; nothing is disposed in
                                // this case.
                                dostawa = null;
                            }
                        }
                        else
                        {
                            // The same two-message fallback appears in every shop case. If the web
                            // connection is missing, that is reported; otherwise the failure must
                            // be the license, so BrakAktywnejLicencji is logged.
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Produkty
                    case parametryLiniiPolecen.Polecenia.Produkty:
                        if (isLicense && isWebConnection)
                        {
                            s_produkty s_pro = null;
                            try
                            {
                                // s_produkty takes the ERP connection string first and the
                                // connection string for App.ConnectionEmo.Baza second.
                                s_pro = new s_produkty(GetConnStr(), GetConnStr(App.ConnectionEmo.Baza));
                                s_pro.IdUstawienia = SklepId;
                                // This GetURL overload also receives uProdukty and wersjaNexo, and
                                // uProdukty.Save() follows it directly. The same GetURL-then-Save
                                // order repeats in every case that uses this overload.
                                s_pro.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexo);
                                uProdukty.Save();
                                s_pro.SKUs = parametryLiniiPolecen.SKUs;
                                s_pro.AddOnlyNewProduct = parametryLiniiPolecen.AddOnlyNewProduct;
                                s_pro.IdProgramu = GetProgram();
                                s_pro.uLicencja = uLicencja;
                                s_pro.uProdukty = uProdukty;
                                s_pro.uObrazki = uObrazki;
                                s_pro.uWebserwis = uWebserwis;
                                s_pro.uSMTP = uSMTP;
                                s_pro.uFTP = uFTP;
                                s_pro.evLog = evLog();
                                // jakieMagazyny comes from uProdukty.Stan, the same value that
                                // AktualizacjaAllegro requires to be non-blank.
                                s_pro.jakieMagazyny = uProdukty.Stan;
                                s_pro.UkryjNiedostepne = parametryLiniiPolecen.UkryjNiedostepne;
                                s_pro.MetodaAktualizacji = (int)parametryLiniiPolecen.Metoda;
                                s_pro.UsunImg = parametryLiniiPolecen.UsunZdjecia;
                                s_pro.BezZdjec = parametryLiniiPolecen.BezZdjec;
                                s_pro.UkryjNiezaktualizowane = parametryLiniiPolecen.UkryjNiezaktualizowane;
                                s_pro.TylkoZaktualizowane = parametryLiniiPolecen.TylkoAktualizacja;
                                s_pro.ProduktRoznica = parametryLiniiPolecen.ProduktyRoznica;
                                s_pro.ProduktRoznicaJednostka = parametryLiniiPolecen.ProduktyRoznicaJednostka;
                                s_pro.ProduktyRoznicaCzas = parametryLiniiPolecen.ProduktyRoznicaCzas;
                                s_pro.wymusPrzetwarzanieAtrybutow = parametryLiniiPolecen.WymusAtrybuty;

                                // The quantity range is applied only when both bounds are
                                // positive. For example, IsQty 5 with IsQtyTo 0 sets neither, so
                                // s_pro keeps its own values for both.
                                if (parametryLiniiPolecen.IsQty > 0 && parametryLiniiPolecen.IsQtyTo > 0)
                                {
                                    s_pro.IsQty = parametryLiniiPolecen.IsQty;
                                    s_pro.IsQtyTo = parametryLiniiPolecen.IsQtyTo;
                                }

                                s_pro.CoAktualizowac = parametryLiniiPolecen.CoAktualizowac;
                                s_pro.SendStanyProduktow = uProdukty.StanyProdukty;
                                s_pro.AppConfig = configParam;
                                s_pro.wTle = true;
                                if (sqlCmd)
                                {
                                    // SetStartParametr runs on both paths before loading or
                                    // showing the form. Zaladuj fills lProdukty through bWload,
                                    // which the export check below reads.
                                    s_pro.SetStartParametr();
                                    s_pro.Zaladuj(s_pro.bWload);
                                    // Export runs only when some loaded product is marked for
                                    // export.
                                    if (s_pro.lProdukty.Where(z => z.Eksport).Count() > 0)
                                        s_pro.Eksportuj(s_pro.bWexport);
                                }
                                else
                                {
                                    s_pro.SetStartParametr();
                                    s_pro.ShowDialog();
                                }
                                // On success the form is disposed and the reference cleared, so
                                // the finally block's Dispose is reached only when an exception
                                // skipped these two lines.
                                if (s_pro != null) s_pro.Dispose();
                                s_pro = null;
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                // Second disposal point for the exception path. Because the
                                // reference is nulled after each Dispose, the form is never
                                // disposed twice.
                                if (s_pro != null) s_pro.Dispose();
                                s_pro = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region ProduktyImport
                    case parametryLiniiPolecen.Polecenia.ProduktyImport:
                        if (isLicense && isWebConnection)
                        {
                            sklep_produkty2 zpr = null;
                            try
                            {
                                // Imports products from the shop into the ERP: Download runs
                                // first, then EksportDoSubiekta with the form's bWexport worker.
                                zpr = new sklep_produkty2(GetConnStr(), GetConnStr(App.ConnectionEmo.Baza));
                                zpr.IdUstawienia = SklepId;
                                zpr.IdProgramu = GetProgram();
                                zpr.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexo);
                                uProdukty.Save();
                                zpr.uLicencja = uLicencja;
                                zpr.uObrazki = uObrazki;
                                zpr.uWebserwis = uWebserwis;
                                zpr.uProdukty = uProdukty;
                                zpr.CoAktualizowac = parametryLiniiPolecen.CoAktualizowac;
                                zpr.OnlyEAN = parametryLiniiPolecen.OnlyEAN;
                                // ProductIDs reuses the OneOrderIDs list from the command line, so
                                // the same switch that selects orders elsewhere selects products
                                // here.
                                zpr.ProductIDs = parametryLiniiPolecen.OneOrderIDs;
                                zpr.SKUs = parametryLiniiPolecen.SKUs;
                                zpr.IsCheckFileBWS = IsCheckFileBWS;
                                zpr.evLog = evLog();
                                // typWebserwisu is copied from uWebserwis as well as passing
                                // uWebserwis itself, so the form gets both.
                                zpr.typWebserwisu = uWebserwis.typWebserwisu;
                                zpr.wTle = true;
                                if (sqlCmd)
                                {
                                    zpr.Download();
                                    zpr.EksportDoSubiekta(zpr.bWexport);
                                }
                                else zpr.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zpr = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region KlienciImport
                    case parametryLiniiPolecen.Polecenia.KlienciImport:
                        if (isLicense && isWebConnection)
                        {
                            sklep_klient zpr = null;
                            try
                            {
                                // Customer import follows the same order as product import:
                                // Download, then EksportKlientow with the form's bwEksport worker.
                                zpr = new sklep_klient(GetConnStr(), GetConnStr(App.ConnectionEmo.Baza));
                                zpr.IdUstawienia = SklepId;
                                zpr.IdProgramu = GetProgram();
                                zpr.uWebserwis = uWebserwis;
                                zpr.uProdukty = uProdukty;
                                zpr.evLog = evLog();
                                zpr.wTle = true;
                                if (sqlCmd)
                                {
                                    zpr.Download();
                                    zpr.EksportKlientow(zpr.bwEksport);
                                }
                                else zpr.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zpr = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region KlienciEksport
                    case parametryLiniiPolecen.Polecenia.KlienciEksport:
                        if (isLicense && isWebConnection)
                        {
                            s_kontrahenci zpr = null;
                            try
                            {
                                // s_kontrahenci receives only the ERP connection string, unlike
                                // the import forms, which also get the second connection string.
                                zpr = new s_kontrahenci(GetConnStr());
                                zpr.IdUstawienia = SklepId;
                                zpr.IdProgramu = GetProgram();
                                // The Numbers list from the command line is handed over as
                                // CheckNIP, so here those numbers limit which customers are
                                // handled.
                                zpr.CheckNIP = parametryLiniiPolecen.Numbers;
                                zpr.uWebserwis = uWebserwis;
                                zpr.uProdukty = uProdukty;
                                zpr.evLog = evLog();
                                zpr.wTle = true;
                                if (sqlCmd)
                                {
                                    zpr.Zaladuj();
                                    zpr.Export(zpr.bWexport);
                                }
                                else zpr.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zpr = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Zamówienia
                    case parametryLiniiPolecen.Polecenia.Zamówienia:
                        // Orders need the license. The web connection is required only when no
                        // marketplace is selected; with AllMarketPlaces or any MarketPlaceIDs the
                        // shop connection is not checked. For example, AllMarketPlaces true with
                        // isWebConnection false still runs.
                        if (isLicense && ((isWebConnection && parametryLiniiPolecen.AllMarketPlaces == false && parametryLiniiPolecen.MarketPlaceIDs.Count == 0)
                            || parametryLiniiPolecen.AllMarketPlaces || parametryLiniiPolecen.MarketPlaceIDs.Count > 0))
                        {
                            sklep_zam zpr = null;
                            try
                            {
                                // A positive Days value moves the update date back. For example,
                                // Days 3 gives batchOrderDay -3 and updateData three days before
                                // UpdateData. With Days 0, UpdateData is used unchanged and
                                // batchOrderDay stays null.
                                var updateData = parametryLiniiPolecen.UpdateData;
                                int? batchOrderDay = null;
                                if (parametryLiniiPolecen.Days > 0)
                                {
                                    batchOrderDay = parametryLiniiPolecen.Days * -1;
                                    updateData = parametryLiniiPolecen.UpdateData.AddDays(batchOrderDay.Value);
                                }
                                if (sqlCmd)
                                {
                                    if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - Pobieranie zamówien rozpoczęte", EventType.Information);

                                    // The load input is built once and then changed in place for
                                    // single orders and for each marketplace. WithOutProcessing is
                                    // true whenever only packages or only flags are updated. Days
                                    // uses the command-line value when one was given, otherwise
                                    // uProdukty.ZamowieniaZPrzed.
                                    var loadInput = new sklep_zam.LoadInput()
                                    {
                                        UpdateOrderOnlyFlag = parametryLiniiPolecen.UpdateOrderOnlyFlag,
                                        UpdateOrderOnlyPayment = parametryLiniiPolecen.UpdateOrderOnlyPayment,
                                        UpdateOrderOnlyPackage = parametryLiniiPolecen.UpdateOrderOnlyPackage,
                                        WithOutPaymentTransaction = parametryLiniiPolecen.WithOutPaymentTransaction,
                                        WithOutProcessing = parametryLiniiPolecen.UpdateOrderOnlyPackage || parametryLiniiPolecen.UpdateOrderOnlyFlag ? true : false,
                                        CurrentStates = parametryLiniiPolecen.CurrentStates,
                                        ForceUpdate = parametryLiniiPolecen.ForceUpdate,
                                        ConnStrEmo = GetConnStr(App.ConnectionEmo.Baza),
                                        ConnStr = GetConnStr(),
                                        ErpDB = GetERPDatabase(),
                                        evLog = evLog(),
                                        IdProgramu = GetProgram(),
                                        IdUstawienia = SklepId,
                                        OneOrder = false,
                                        OneOrderID = null,
                                        uProdukty = uProdukty,
                                        uWebserwis = uWebserwis,
                                        uSMS = uSMS,
                                        uSMTP = uSMTP,
                                        worker = bW,
                                        ZamUpdate = parametryLiniiPolecen.Update,
                                        ZamUpdateData = updateData,
                                        Days = batchOrderDay.HasValue ? parametryLiniiPolecen.Days : uProdukty.ZamowieniaZPrzed,
                                        IsCheckFileBWS = IsCheckFileBWS,
                                        ERP_DB = GetERPDatabase(),
                                        License_User = uLicencja.User,
                                        License_Pwd = uLicencja.Pwd,
                                    };
                                    // Order selection has a fixed precedence: a positive
                                    // OneOrderID with OneOrder set, then a non-empty OneOrderIDs
                                    // list, then order numbers. Both ID paths force an update;
                                    // selection by number does not.
                                    if (parametryLiniiPolecen.OneOrder && parametryLiniiPolecen.OneOrderID != null && parametryLiniiPolecen.OneOrderID > 0)
                                    {
                                        loadInput.OneOrder = true;
                                        loadInput.ForceUpdate = true;
                                        loadInput.OneOrderID = parametryLiniiPolecen.OneOrderID;
                                    }
                                    else if (parametryLiniiPolecen.OneOrderIDs.Count > 0)
                                    {
                                        loadInput.ForceUpdate = true;
                                        loadInput.OneOrderIDs = parametryLiniiPolecen.OneOrderIDs;
                                    }
                                    else if (parametryLiniiPolecen.Numbers.Count > 0)
                                    {
                                        loadInput.OrderNumbers = parametryLiniiPolecen.Numbers;
                                    }
                                    // Called for the current setting before any orders are loaded;
                                    // its counterpart RemoveCurrentOrders runs after the export
                                    // below.
                                    sklep_zam.RemoveProcessing(SklepId, GetConnStr(App.ConnectionEmo.Baza));

                                    // Starts with empty lists so the marketplace loops can
                                    // AddRange into them. The default branch replaces the whole
                                    // object with the loader's result.
                                    var loadRes = new sklep_zam.LoadResult();
                                    loadRes.lOrders = new List<bralaVik.web.dok>();
                                    loadRes.lPrzydzial = new List<sklep_zam.Przydzial>();
                                    loadRes.showOrder = new List<bralaVik.web.OrderViewModel>();
                                    // With AllMarketPlaces, the marketplaces come from GetMyPlaces
                                    // with its last argument true. The interactive path below
                                    // passes false when only selected IDs are given.
                                    if (parametryLiniiPolecen.AllMarketPlaces)
                                    {
                                        var myMarketPlaces = sklep_zam.GetMyPlaces(parametryLiniiPolecen.MarketPlaceIDs, SklepId, evLog(), GetConnStr(App.ConnectionEmo.Baza), true);
                                        foreach (var m in myMarketPlaces)
                                        {
                                            // The same loadInput object is reused for every
                                            // marketplace. MarketPlace, uProdukty, Days and
                                            // uWebserwis are all reassigned here, so no value from
                                            // the previous marketplace carries over.
                                            loadInput.MarketPlace = m.Id;
                                            // The product and webservice registries are rebuilt
                                            // per marketplace from the setting and marketplace ID,
                                            // so each marketplace loads with its own settings.
                                            // Days follows that marketplace's ZamowieniaZPrzed
                                            // unless Days was given.
                                            loadInput.uProdukty = new bralaVik.Rejestry.Helpers.Produkty(GetConnStr(App.ConnectionEmo.Baza), App.ConnectionEmo.User, SklepId, m.Id);
                                            loadInput.Days = batchOrderDay.HasValue ? parametryLiniiPolecen.Days : loadInput.uProdukty.ZamowieniaZPrzed;
                                            loadInput.uWebserwis = new bralaVik.Rejestry.Helpers.Webserwis(GetConnStr(App.ConnectionEmo.Baza), App.ConnectionEmo.User, SklepId, m.Id);

                                            var loaded = sklep_zam.ZaladujZamowienia(loadInput);
                                            // A null load result skips the marketplace without any
                                            // log entry.
                                            if (loaded != null)
                                            {
                                                // In this branch a marketplace counts as empty by
                                                // its showOrder count, and only non-empty results
                                                // are merged into the accumulated lists.
                                                if (loaded.showOrder.Count == 0)
                                                {
                                                    if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - brak zamówień dla: " + m.Name, EventType.Information);
                                                }
                                                else
                                                {
                                                    if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - marketplace: " + m.Name + " ilość zamówień: " + loaded.showOrder.Count, EventType.Information);

                                                    loadRes.lOrders.AddRange(loaded.lOrders);
                                                    loadRes.lPrzydzial.AddRange(loaded.lPrzydzial);
                                                    loadRes.showOrder.AddRange(loaded.showOrder);
                                                }
                                            }
                                        }
                                    }
                                    else if (parametryLiniiPolecen.MarketPlaceIDs.Count > 0)
                                    {
                                        // Here the raw IDs from the command line are used
                                        // directly, without GetMyPlaces. Registries and Days are
                                        // rebuilt per ID just as in the branch above.
                                        foreach (var m in parametryLiniiPolecen.MarketPlaceIDs)
                                        {
                                            loadInput.MarketPlace = m;
                                            loadInput.uProdukty = new bralaVik.Rejestry.Helpers.Produkty(GetConnStr(App.ConnectionEmo.Baza), App.ConnectionEmo.User, SklepId, m);
                                            loadInput.Days = batchOrderDay.HasValue ? parametryLiniiPolecen.Days : loadInput.uProdukty.ZamowieniaZPrzed;
                                            loadInput.uWebserwis = new bralaVik.Rejestry.Helpers.Webserwis(GetConnStr(App.ConnectionEmo.Baza), App.ConnectionEmo.User, SklepId, m);

                                            var loaded = sklep_zam.ZaladujZamowienia(loadInput);
                                            if (loaded != null)
                                            {
                                                // This branch judges emptiness by lOrders, not
                                                // showOrder. Non-empty results are logged with the
                                                // marketplace ID and order count even when
                                                // ErrorLogCmd is off.
                                                if (loaded.lOrders.Count == 0)
                                                {
                                                    if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - nie znaleziono marketplace id: " + m, EventType.Information);
                                                }
                                                else
                                                {
                                                    evLog().WriteEntry("Market place: " + m + " " + loaded.showOrder.Count, EventType.Information);
                                                    loadRes.lOrders.AddRange(loaded.lOrders);
                                                    loadRes.lPrzydzial.AddRange(loaded.lPrzydzial);
                                                    loadRes.showOrder.AddRange(loaded.showOrder);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without marketplaces, one load result replaces the
                                        // accumulator. A null result here would raise a
                                        // NullReferenceException at the count below, which the
                                        // catch logs.
                                        loadRes = sklep_zam.ZaladujZamowienia(loadInput);
                                    }

                                    if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - " + loadRes.showOrder.Count + " Zamówień wersja 2", EventType.Information);

                                    // Export runs only when something was loaded; either way the
                                    // current-orders cleanup below still runs.
                                    if (loadRes.showOrder.Count > 0)
                                    {
                                        // Exports once per distinct MarketPlaceId among the loaded
                                        // viewer rows. For example, rows with IDs 0, 2, 2 give two
                                        // exports, one for 0 and one for 2.
                                        foreach (var marketPlaceId in loadRes.showOrder.GroupBy(z => z.MarketPlaceId).Select(z => z.Key).ToList())
                                        {
                                            // Documents are filtered by MarketPlace and viewer
                                            // rows by MarketPlaceId, so each export sees only its
                                            // own marketplace's orders.
                                            var ordersExport = loadRes.lOrders.Where(m => m.MarketPlace == marketPlaceId).ToList();
                                            var ordersViewer = loadRes.showOrder.Where(m => m.MarketPlaceId == marketPlaceId).ToList();

                                            bralaVik.Rejestry.Helpers.Produkty uPro = null;
                                            bralaVik.Rejestry.Helpers.Webserwis webService = null;

                                            // A positive marketplace ID gets its own registries.
                                            // ID 0 or below uses the shop's uProdukty and
                                            // uWebserwis.
                                            if (marketPlaceId > 0)
                                            {
                                                uPro = new bralaVik.Rejestry.Helpers.Produkty(GetConnStr(App.ConnectionEmo.Baza), App.ConnectionEmo.User, SklepId, marketPlaceId);
                                                webService = new bralaVik.Rejestry.Helpers.Webserwis(GetConnStr(App.ConnectionEmo.Baza), App.ConnectionEmo.User, SklepId, marketPlaceId);
                                            }
                                            else
                                            {
                                                uPro = uProdukty;
                                                webService = uWebserwis;
                                            }

                                            // lPrzydzial is passed whole, not filtered per
                                            // marketplace. checkFlag comes from loadRes, which in
                                            // the two marketplace branches is the locally built
                                            // LoadResult rather than a loader result.
                                            var exportInput = new sklep_zam.ExportInput()
                                            {
                                                ErpDB = GetERPDatabase(),
                                                EnableModule2sklep = Is2sklep(uLicencja.Webserwis),
                                                UnlockBSW = parametryLiniiPolecen.UnlockBSW,
                                                UpdateOrderOnlyFlag = parametryLiniiPolecen.UpdateOrderOnlyFlag,
                                                UpdateOrderOnlyPayment = parametryLiniiPolecen.UpdateOrderOnlyPayment,
                                                UpdateOrderOnlyPackage = parametryLiniiPolecen.UpdateOrderOnlyPackage,
                                                UpdateOrderShopStatus = parametryLiniiPolecen.UpdateOrderShopStatus,
                                                EnableB2B = IsB2B(uLicencja.Webserwis),
                                                evLog = evLog(),
                                                checkFlag = loadRes.checkFlag,
                                                ConnStrEmo = GetConnStr(App.ConnectionEmo.Baza),
                                                ConnStr = GetConnStr(),
                                                IdProgramu = GetProgram(),
                                                IdUstawienia = SklepId,
                                                License_Pwd = uLicencja.Pwd,
                                                License_User = uLicencja.User,
                                                lOrders = ordersExport,
                                                lPrzydzial = loadRes.lPrzydzial,
                                                OneOrder = false,
                                                OneOrderID = null,
                                                showOrder = ordersViewer,
                                                uAllegro = uAllegro,
                                                uProdukty = uPro,
                                                uWebserwis = webService,
                                                uSMTP = uSMTP,
                                                uSMS = uSMS,
                                                worker = bW,
                                                ZamUpdate = parametryLiniiPolecen.Update,
                                                ZamUpdateData = updateData,
                                                IsCheckFileBWS = IsCheckFileBWS,
                                                WersjaNexo = wersjaNexo
                                            };

                                            // Only a positive single OneOrderID reaches the export
                                            // as a one-order run; an OneOrderIDs list affects
                                            // loading only.
                                            if (parametryLiniiPolecen.OneOrder && parametryLiniiPolecen.OneOrderID != null && parametryLiniiPolecen.OneOrderID > 0)
                                            {
                                                exportInput.OneOrder = true;
                                                exportInput.OneOrderID = parametryLiniiPolecen.OneOrderID;
                                            }

                                            // Marketplaces are exported one after another within
                                            // this call.
                                            sklep_zam.export(exportInput);

                                            if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - Pobieranie zamówien zakończone: " + marketPlaceId, EventType.Information);
                                        }
                                        if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - Export zakończony", EventType.Information);
                                    }
                                    else
                                    {
                                        if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - Nie ma zamówień u źródła do pobrania", EventType.Information);
                                    }

                                    // Runs with every loaded order from all marketplaces, whether
                                    // or not any export happened. It is skipped only if an
                                    // exception left the block earlier.
                                    sklep_zam.RemoveCurrentOrders(loadRes.lOrders, SklepId, evLog(), GetConnStr(App.ConnectionEmo.Baza));
                                    if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - Zakończono przetwarzanie zamówień", EventType.Information);
                                }
                                else
                                {
                                    if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - Pobieranie zamówien rozpoczęte", EventType.Information);
                                    // In interactive mode the sklep_zam form is built with the
                                    // license user and password and gets the same options through
                                    // properties before it is shown.
                                    zpr = new sklep_zam(GetConnStr(), GetConnStr(App.ConnectionEmo.Baza), uLicencja.User, uLicencja.Pwd);
                                    zpr.wTle = true;
                                    // With AllMarketPlaces, MyPlaces gets all places (true); with
                                    // only IDs it gets just those (false). With neither, MyPlaces
                                    // is left unset.
                                    if (parametryLiniiPolecen.AllMarketPlaces)
                                    {
                                        zpr.MyPlaces = sklep_zam.GetMyPlaces(parametryLiniiPolecen.MarketPlaceIDs, SklepId, evLog(), GetConnStr(App.ConnectionEmo.Baza), true);
                                    }
                                    else if (parametryLiniiPolecen.MarketPlaceIDs.Count > 0)
                                    {
                                        zpr.MyPlaces = sklep_zam.GetMyPlaces(parametryLiniiPolecen.MarketPlaceIDs, SklepId, evLog(), GetConnStr(App.ConnectionEmo.Baza), false);
                                    }
                                    zpr.IsCheckFileBWS = IsCheckFileBWS;
                                    zpr.EnableModule2sklep = Is2sklep(uLicencja.Webserwis);
                                    zpr.EnableB2B = IsB2B(uLicencja.Webserwis);
                                    zpr.uSMTP = uSMTP;
                                    zpr.IdProgramu = GetProgram();
                                    zpr.IdUstawienia = SklepId;
                                    zpr.evLog = evLog();
                                    zpr.uProdukty = uProdukty;
                                    zpr.uWebserwis = uWebserwis;
                                    zpr.uAllegro = uAllegro;
                                    zpr.UnlockBSW = parametryLiniiPolecen.UnlockBSW;
                                    zpr.ZamUpdate = parametryLiniiPolecen.Update;
                                    zpr.ForceUpdate = parametryLiniiPolecen.ForceUpdate;
                                    zpr.UpdateOrderOnlyFlag = parametryLiniiPolecen.UpdateOrderOnlyFlag;
                                    zpr.UpdateOrderShopStatus = parametryLiniiPolecen.UpdateOrderShopStatus;
                                    zpr.UpdateOrderOnlyPayment = parametryLiniiPolecen.UpdateOrderOnlyPayment;
                                    zpr.WithOutPaymentTransaction = parametryLiniiPolecen.WithOutPaymentTransaction;
                                    zpr.UpdateOrderOnlyPackage = parametryLiniiPolecen.UpdateOrderOnlyPackage;
                                    zpr.OrderNumbers = parametryLiniiPolecen.Numbers;
                                    zpr.CurrentStates = parametryLiniiPolecen.CurrentStates;
                                    // In this path OneOrder is enough: a non-null OneOrderID is
                                    // used, otherwise the OneOrderIDs list, which may be empty.
                                    if (parametryLiniiPolecen.OneOrder)
                                    {
                                        zpr.OneOrder = true;
                                        if (parametryLiniiPolecen.OneOrderID != null)
                                            zpr.OneOrderID = parametryLiniiPolecen.OneOrderID;
                                        else zpr.OneOrderIDs = parametryLiniiPolecen.OneOrderIDs;
                                    }
                                    zpr.ZamUpdateData = updateData;
                                    zpr.ShowDialog();
                                }
                                if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - Pobieranie zamówien zakończone", EventType.Information);
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zpr = null;
                            }
                        }
                        else
                        {
                            // Failure reporting: with SendOrdersReport on, an e-mail report goes
                            // through uSMTP before the event-log entry. The missing-connection
                            // reason is chosen only when isWebConnection is false.
                            if (!isWebConnection)
                            {
                                if (uProdukty.SendOrdersReport)
                                    SendRaport(ErrorsMessage.DostepDoSklepuImportZamowien, ErrorsMessage.SklepBrakPolaczenia, uSMTP);
                                evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            }
                            else
                            {
                                // Reached when the connection is present, so the license check is
                                // what failed. The license message is used both as the report
                                // subject and as its body.
                                if (uProdukty.SendOrdersReport)
                                    SendRaport(ErrorsMessage.BrakAktywnejLicencji, ErrorsMessage.BrakAktywnejLicencji, uSMTP);
                                evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                            }
                        }
                        break;
                    #endregion
                    #region Flagi
                    case parametryLiniiPolecen.Polecenia.Flagi:
                        if (IsLicense && isWebConnection)
                        {
                            s_flagi zpr = null;
                            try
                            {
                                // Days back for flags: the configured FlagsBeforeDays, overridden
                                // by a positive Days, and 7 when the result is 0. For example, 0
                                // and 0 give 7; 3 and 0 give 3; 3 and 10 give 10. A negative
                                // configured value is kept.
                                var flagDays = uProdukty.FlagsBeforeDays;
                                if (parametryLiniiPolecen.Days > 0) flagDays = parametryLiniiPolecen.Days;
                                if (flagDays == 0) flagDays = 7;

                                zpr = new s_flagi(GetConnStr(), GetConnStr(App.ConnectionEmo.Baza), flagDays);
                                zpr.IdUstawienia = SklepId;
                                zpr.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexo);
                                uProdukty.Save();
                                // OneOrderIDs narrows the flag update to the given documents; an
                                // empty list is passed as is.
                                zpr.OneOrderIDs = parametryLiniiPolecen.OneOrderIDs;
                                zpr.uSMTP = uSMTP;
                                zpr.uSMS = uSMS;
                                zpr.uWebserwis = uWebserwis;
                                zpr.uProdukty = uProdukty;
                                zpr.IdProgramu = GetProgram();
                                zpr.evLog = evLog();
                                zpr.wTle = true;
                                if (sqlCmd)
                                {
                                    zpr.ZaladujFlagi();
                                    zpr.Export(zpr.bWexport);
                                }
                                else zpr.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zpr = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Statusy
                    case parametryLiniiPolecen.Polecenia.Statusy:
                        if (isLicense && isWebConnection)
                        {
                            sklep_status zpr = null;
                            try
                            {
                                // startDays stays 0 unless Days is positive.
                                var startDays = 0;
                                if (parametryLiniiPolecen.Days > 0) startDays = parametryLiniiPolecen.Days;
                                // sklep_status takes the second connection string first and the
                                // ERP connection string second, the reverse of most forms here,
                                // with the day count and API URL as constructor arguments.
                                zpr = new sklep_status(GetConnStr(App.ConnectionEmo.Baza), GetConnStr(), startDays, GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexo));
                                zpr.uProdukty = uProdukty;
                                zpr.uWebserwis = uWebserwis;
                                zpr.uSMTP = uSMTP;
                                zpr.uSMS = uSMS;
                                zpr.evLog = evLog();
                                zpr.IdUstawienia = SklepId;
                                zpr.IdProgramu = GetProgram();
                                zpr.wTle = true;
                                if (sqlCmd)
                                {
                                    zpr.ZaladujStatusy();
                                    zpr.Export(zpr.bWexport);
                                }
                                else zpr.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zpr = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Cechy
                    case parametryLiniiPolecen.Polecenia.Cechy:
                        if (isLicense && isWebConnection)
                        {
                            s_cechy zpr = null;
                            try
                            {
                                zpr = new s_cechy();
                                zpr.IdUstawienia = SklepId;
                                zpr.IdProgramu = GetProgram();
                                zpr.uWebserwis = uWebserwis;
                                zpr.wTle = true;
                                // The command-line update method is cast to int, as in the other
                                // forms that take MetodaAktualizacji.
                                zpr.MetodaAktualizacji = (int)parametryLiniiPolecen.Metoda;
                                zpr.uProdukty = uProdukty;
                                if (sqlCmd)
                                {
                                    zpr.Zaladuj();
                                    zpr.Eksport(zpr.bWexport);
                                }
                                else zpr.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zpr = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Gradacja
                    case parametryLiniiPolecen.Polecenia.Gradacja:
                        if (isLicense && isWebConnection)
                        {
                            s_gradacja bsw = null;
                            try
                            {
                                // s_gradacja is built with uProdukty.SklepSymbolProduktu before
                                // its other properties are set.
                                bsw = new s_gradacja(uProdukty.SklepSymbolProduktu);
                                bsw.wTle = true;
                                bsw.uProdukty = uProdukty;
                                bsw.uWebserwis = uWebserwis;
                                bsw.IdProgramu = GetProgram();
                                bsw.IdUstawienia = SklepId;
                                bsw.evLog = evLog();
                                bsw.MetodaAktualizacji = (int)parametryLiniiPolecen.Metoda;
                                if (sqlCmd)
                                {
                                    bsw.Zaladuj();
                                    bsw.Eksport(bsw.bWexport);
                                }
                                else bsw.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                bsw = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Faktury
                    case parametryLiniiPolecen.Polecenia.Faktury:
                        // Invoices need the license and either the web connection or
                        // AllMarketPlaces. For example, AllMarketPlaces true with no web
                        // connection still runs, while AllMarketPlaces false needs the connection.
                        if (isLicense && ((isWebConnection && parametryLiniiPolecen.AllMarketPlaces == false) || parametryLiniiPolecen.AllMarketPlaces))
                        {
                            s_faktury zpr = null;
                            try
                            {
                                // Days back for invoices: a positive Days wins, then a positive
                                // InvoicesFromBefore, and otherwise 7. For example, Days 0 and
                                // InvoicesFromBefore 14 give 14.
                                var invoiceDays = 7;
                                if (parametryLiniiPolecen.Days > 0) invoiceDays = parametryLiniiPolecen.Days;
                                else if (uProdukty.InvoicesFromBefore > 0) invoiceDays = uProdukty.InvoicesFromBefore;
                                // All filter options, including the only-invoice, only-receipt,
                                // e-mail and NotSent switches, are passed positionally to the
                                // constructor, so argument order must match the s_faktury
                                // constructor.
                                zpr = new s_faktury(GetConnStr(), GetConnStr(App.ConnectionEmo.Baza), GetProgram(), uProdukty.UsunFaktury, uProdukty.BlokujFaktZamBezPDF, uProdukty.UsunWygenerowanePDFDok, uProdukty.WylaczRaportDokumentowFaktur,
                                    parametryLiniiPolecen.OnlyInvoice, parametryLiniiPolecen.OnlyInvoiceEmail, invoiceDays, parametryLiniiPolecen.OnlyReceipt, parametryLiniiPolecen.OnlyReceiptEmail, parametryLiniiPolecen.NotSent);
                                zpr.IdUstawienia = SklepId;
                                zpr.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexo);
                                uProdukty.Save();
                                // A single OneOrderID is wrapped in a one-element list; with
                                // OneOrder off, a non-empty OneOrderIDs list is used. With
                                // neither, OneOrderIDs is left unset.
                                if (parametryLiniiPolecen.OneOrder && parametryLiniiPolecen.OneOrderID != null)
                                    zpr.OneOrderIDs = new List<int>() { (int)parametryLiniiPolecen.OneOrderID };
                                else if (parametryLiniiPolecen.OneOrderIDs.Count > 0) zpr.OneOrderIDs = parametryLiniiPolecen.OneOrderIDs;
                                zpr.wTle = true;
                                zpr.evLog = evLog();
                                zpr.uFTP = uFTP;
                                zpr.OnlyMM = parametryLiniiPolecen.OnlyMM;
                                zpr.IdProgramu = GetProgram();
                                zpr.uSMTP = uSMTP;
                                // MarketPlace is set only when AllMarketPlaces is true; otherwise
                                // it keeps the form's own value.
                                if (parametryLiniiPolecen.AllMarketPlaces) zpr.MarketPlace = parametryLiniiPolecen.AllMarketPlaces;
                                zpr.uProdukty = uProdukty;
                                zpr.uWebserwis = uWebserwis;
                                zpr.MetodaAktualizacji = (int)parametryLiniiPolecen.Metoda;
                                zpr.Numbers = parametryLiniiPolecen.Numbers;
                                zpr.EOrder = parametryLiniiPolecen.EOrder;
                                zpr.EOrderType = parametryLiniiPolecen.EOrderType;
                                if (sqlCmd)
                                {
                                    zpr.Zaladuj(zpr.bWload);
                                    zpr.Export(zpr.bWexport);
                                }
                                else zpr.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zpr = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Listy
                    case parametryLiniiPolecen.Polecenia.Listy:
                        // Same gate as invoices: the license plus either the web connection or
                        // AllMarketPlaces.
                        if (isLicense && ((isWebConnection && parametryLiniiPolecen.AllMarketPlaces == false) || parametryLiniiPolecen.AllMarketPlaces))
                        {
                            s_paczki zpr = null;
                            try
                            {
                                zpr = new s_paczki();
                                zpr.IdUstawienia = SklepId;
                                zpr.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexo);
                                uProdukty.Save();
                                if (parametryLiniiPolecen.AllMarketPlaces)
                                    zpr.MarketPlace = parametryLiniiPolecen.AllMarketPlaces;
                                // Webserwis holds the webservice type and is read below to choose
                                // the loader.
                                zpr.Webserwis = uWebserwis.typWebserwisu;
                                zpr.uWebserwis = uWebserwis;
                                zpr.uProdukty = uProdukty;
                                zpr.IdProgramu = GetProgram();
                                zpr.wTle = true;
                                zpr.evLog = evLog();
                                // Days is assigned only when positive; otherwise the form keeps
                                // its own default.
                                if (parametryLiniiPolecen.Days > 0) zpr.Days = parametryLiniiPolecen.Days;
                                zpr.MetodaAktualizacji = (int)parametryLiniiPolecen.Metoda;
                                if (sqlCmd)
                                {
                                    // The webservice type picks the loader: elbeZa_emoTool uses
                                    // ZaladujVIN, any other type uses Zaladuj, and both are
                                    // followed by the same Export.
                                    if (zpr.Webserwis == bralaVik.web.webSerwis.elbeZa_emoTool) zpr.ZaladujVIN();
                                    else zpr.Zaladuj();
                                    zpr.Export(zpr.bWexport);
                                }
                                else zpr.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zpr = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Płatności
                    case parametryLiniiPolecen.Polecenia.Platnosci:
                        if (isLicense && isWebConnection)
                        {
                            s_platnosci zpr = null;
                            try
                            {
                                zpr = new s_platnosci();
                                zpr.IdUstawienia = SklepId;
                                zpr.uWebserwis = uWebserwis;
                                zpr.uProdukty = uProdukty;
                                // The payment window and the only-unsent switch come from
                                // uProdukty settings; the command-line Days value is not used
                                // here.
                                zpr.Days = uProdukty.SklepPlatnosciPobierzDniWstecz;
                                zpr.NotSent = uProdukty.SklepPlatnosciPobierzTylkoNiewyslane;
                                zpr.ConnStrEmo = GetConnStr(App.ConnectionEmo.Baza);
                                zpr.ConnStr = GetConnStr();
                                zpr.IdProgramu = GetProgram();
                                zpr.wTle = true;
                                if (sqlCmd)
                                {
                                    zpr.Zaladuj(zpr.bWload);
                                    zpr.Export(zpr.bWexport);
                                }
                                else zpr.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zpr = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Allegro
                    #region Zamówienia
                    case parametryLiniiPolecen.Polecenia.AllegroZamowienia:
                        // The Allegro cases test their own connection here and do not look at
                        // isWebConnection.
                        isAllegroConnection = checkAllegroConnection();

                        if (isLicense && isAllegroConnection)
                        {
                            a_zamowienia lista = null;
                            try
                            {
                                // The configuration object supplies the VAT map for the program.
                                // It is disposed only after the form finishes without an
                                // exception.
                                var slownik = new sklep_zam.LoadConfiguration(SklepId, GetConnStr(0), GetConnStr(App.ConnectionEmo.Baza, 0));
                                slownik.evLog = evLog();
                                // a_zamowienia receives the shared configParam, both connection
                                // strings, the database name, the ERP database and the user name.
                                lista = new a_zamowienia(configParam, GetConnStr(), GetConnStr(App.ConnectionEmo.Baza), App.ConnectionEmo.Baza, GetERPDatabase(), App.ConnectionEmo.User);
                                lista.IdProgramu = prog;
                                lista.EmoAppVersion = GetAppVersion();
                                lista.HostName = HostName();
                                lista.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexo);
                                uProdukty.Save();
                                lista.wTle = true;
                                lista.IdFirmy = 0;
                                lista.uProdukty = uProdukty;
                                lista.uAllegro = uAllegro;
                                lista.evLog = evLog();
                                lista.IdUstawienia = SklepId;
                                lista.VatMaps = slownik.GetVatMap(lista.IdProgramu);
                                // WybraneAukcje is never null: it is the Numbers list when that
                                // has entries, otherwise a new empty list.
                                if (parametryLiniiPolecen.Numbers.Count > 0) lista.WybraneAukcje = parametryLiniiPolecen.Numbers;
                                else lista.WybraneAukcje = new List<string>();
                                if (sqlCmd)
                                {
                                    // In command-line mode the order is load, export, then
                                    // clearing the current-order markers for the orders in
                                    // lista.lOrders for this setting.
                                    lista.zaladuj(lista.bWload);
                                    lista.Eksport(lista.bWexport);
                                    allegro_api.Formatki.a_zamowienia.RemoveCurrentOrders(lista.lOrders, SklepId, lista.evLog, GetConnStr(App.ConnectionEmo.Baza));
                                }
                                else lista.ShowDialog();
                                // Reached after either path, but not after an exception, since it
                                // sits inside the try.
                                slownik.Dispose();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                lista = null;
                            }
                        }
                        else
                        {
                            if (!isAllegroConnection) evLog().WriteEntry(ErrorsMessage.PolaczenieDratefen, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region DocumentsAllegro
                    case parametryLiniiPolecen.Polecenia.DocumentsAllegro:
                        isAllegroConnection = checkAllegroConnection();

                        if (isLicense && isAllegroConnection)
                        {
                            try
                            {
                                // a_document gets the connection strings built with a second
                                // argument of 0 and a final constructor argument of 5; IdProgramu
                                // and UrlAPI are set in the initializer.
                                a_document sda = new a_document(configParam, GetConnStr(0), GetConnStr(App.ConnectionEmo.Baza, 0), App.ConnectionEmo.User, 5)
                                { IdProgramu = GetProgram(), UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexo) };
                                uProdukty.Save();
                                sda.IdUstawienia = SklepId;
                                sda.IdFirmy = 0;
                                // MdiParent is set, but the form is not shown. Zaladuj and Eksport
                                // run directly whatever sqlCmd holds, and Eksport gets null
                                // instead of a worker.
                                sda.MdiParent = this;
                                sda.evLog = evLog();
                                sda.uAllegro = uAllegro;
                                sda.uProdukty = uProdukty;
                                sda.Zaladuj();
                                sda.Eksport(null);
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                        }
                        else
                        {
                            if (!isAllegroConnection) evLog().WriteEntry(ErrorsMessage.PolaczenieDratefen, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Parowanie
                    case parametryLiniiPolecen.Polecenia.AllegroParowanie:
                        isAllegroConnection = checkAllegroConnection();

                        if (IsLicense && isAllegroConnection)
                        {
                            // Unlike the other cases, this one has no try/catch, so an exception
                            // leaves the handler and the exit step at the end is not reached. It
                            // also ignores sqlCmd.
                            a_parowanie ap = new a_parowanie(GetConnStr(), GetConnStr(App.ConnectionEmo.Baza), App.ConnectionEmo.Baza, GetERPDatabase(), App.ConnectionEmo.User);
                            ap.IdUstawienia = SklepId;
                            ap.SKUs = parametryLiniiPolecen.SKUs;
                            ap.IdProgramu = GetProgram();
                            ap.uAllegro = uAllegro;
                            ap.evLog = evLog();
                            ap.FirmaId = 0;
                            ap.MagazynId = 0;
                            // NotExists comes from OnlyNotExists. FirmaId and MagazynId are set to
                            // 0.
                            ap.NotExists = parametryLiniiPolecen.OnlyNotExists;
                            ap.uAllegro = uAllegro;
                            ap.MdiParent = this;
                            // Matching by external ID has priority unless SearchByOnlyEAN is set,
                            // so HighPriorityExternalId is always the opposite of that switch.
                            if (parametryLiniiPolecen.SearchByOnlyEAN) ap.HighPriorityExternalId = false;
                            else ap.HighPriorityExternalId = true;
                            ap.dataPairing = true;
                            // Loads the offers with the local bW; export runs only when at least
                            // one offer came back, and an empty result is logged unconditionally.
                            ap.Zaladuj(bW);
                            if (ap.lAllegroOffer.Count > 0)
                            {
                                if (uProdukty.ErrorLogCmd) evLog().WriteEntry("Wrzutka - listingów: " + ap.lAllegroOffer.Count, EventLogEntryType.Information);
                                ap.Eksportuj();
                            }
                            else
                            {
                                evLog().WriteEntry("Wrzutka - brak produktów do parowania.", EventLogEntryType.Information);
                            }
                        }
                        else
                        {
                            if (!isAllegroConnection) evLog().WriteEntry(ErrorsMessage.PolaczenieDratefen, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Paczki
                    case parametryLiniiPolecen.Polecenia.PaczkadoAllegro:
                        isAllegroConnection = checkAllegroConnection();
                        if (isLicense && isAllegroConnection)
                        {
                            try
                            {
                                // paczkiDays stays null unless Days is positive, so the form uses
                                // its own period when no days are given.
                                int? paczkiDays = null;
                                if (parametryLiniiPolecen.Days > 0)
                                    paczkiDays = parametryLiniiPolecen.Days;
                                a_paczka paczki = new a_paczka(GetConnStr(0), GetConnStr(App.ConnectionEmo.Baza, 0), App.ConnectionEmo.Baza, GetERPDatabase(), App.ConnectionEmo.User, paczkiDays);
                                paczki.IdProgramu = GetProgram();
                                paczki.IdUstawienia = SklepId;
                                paczki.uAllegro = uAllegro;
                                paczki.uProdukty = uProdukty;
                                paczki.evLog = evLog();
                                paczki.IdFirmy = 0;
                                paczki.wTle = true;
                                paczki.ErrorCmdLog = uProdukty.ErrorLogCmd;
                                if (sqlCmd)
                                {
                                    // zaladuj returns a count; export runs only when it is
                                    // positive, otherwise an informational entry is written
                                    // without the ErrorLogCmd check.
                                    if (paczki.zaladuj(paczki.bwLoad) > 0)
                                        paczki.Eksport(paczki.bwExport);
                                    else
                                        evLog().WriteEntry("Wrzutka - Brak danych do usług Allegro.", EventType.Information);
                                }
                                else paczki.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                        }
                        else
                        {
                            if (!isAllegroConnection) evLog().WriteEntry(ErrorsMessage.PolaczenieDratefen, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Tylko Zdjęcia
                    case parametryLiniiPolecen.Polecenia.TylkoZdjecia:
                        if (isLicense && isWebConnection)
                        {
                            s_zdjecia zdj = null;
                            try
                            {
                                zdj = new s_zdjecia(GetConnStr(), GetConnStr(App.ConnectionEmo.Baza));
                                zdj.evLog = evLog();
                                zdj.uFTP = uFTP;
                                zdj.uLicencja = uLicencja;
                                zdj.uObrazki = uObrazki;
                                zdj.uProdukty = uProdukty;
                                zdj.uWebserwis = uWebserwis;
                                zdj.IdUstawienia = SklepId;
                                zdj.IdProgramu = GetProgram();
                                zdj.App = App.ConnectionEmo.User;
                                zdj.wTle = true;
                                if (sqlCmd)
                                {
                                    // GetParametr must run before Zaladuj, followed by Export with
                                    // the form's bWexport worker.
                                    zdj.GetParametr();
                                    zdj.Zaladuj();
                                    zdj.Export(zdj.bWexport);
                                }
                                else zdj.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                            finally
                            {
                                zdj = null;
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Aktualiacja
                    case parametryLiniiPolecen.Polecenia.AktualizacjaAllegro:
                        // uProdukty.Stan must be non-blank for the Allegro update to run; it is
                        // read before the connection check.
                        var stan = uProdukty.Stan;

                        isAllegroConnection = checkAllegroConnection();

                        // Failure reasons are chosen in this order: missing Stan first, then the
                        // Allegro connection, then the license.
                        if (isLicense && isAllegroConnection && !string.IsNullOrWhiteSpace(stan))
                        {
                            try
                            {
                                // This form gets the second connection string built with a second
                                // argument of 30, where other Allegro forms use 0.
                                var aa = new a_aukcje_nowe(configParam, GetConnStr(), GetConnStr(App.ConnectionEmo.Baza, 30), App.ConnectionEmo.Baza, GetERPDatabase(), App.ConnectionEmo.User);
                                aa.IdProgramu = prog;
                                aa.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexo);
                                uProdukty.Save();
                                aa.SKUs = parametryLiniiPolecen.SKUs;
                                aa.IdUstawienia = SklepId;
                                aa.OnlyDifference = parametryLiniiPolecen.OnlyDifference;
                                // Company and warehouse are passed as empty strings.
                                aa.MagazynId = string.Empty;
                                aa.FirmaId = string.Empty;
                                aa.IdProgramu = GetProgram();
                                aa.uProdukty = uProdukty;
                                aa.uFtp = uFTP;
                                aa.uAllegro = uAllegro;
                                aa.evLog = evLog();
                                aa.TrybPracy = (int)parametryLiniiPolecen.TrybPracyAllegro;
                                aa.wTle = true;
                                if (sqlCmd)
                                {
                                    // Both loading and export receive the local bW worker, in that
                                    // order.
                                    aa.ZaladujWTle(bW);
                                    aa.Wyeksportuj(bW);
                                }
                                else aa.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(stan))
                                evLog().WriteEntry(ErrorsMessage.BrakMagazynu, EventLogEntryType.Error);
                            else if (!isAllegroConnection)
                                evLog().WriteEntry(ErrorsMessage.PolaczenieDratefen, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #endregion
                    #region Paragony
                    case parametryLiniiPolecen.Polecenia.ParagonyImport:
                        // isWebserwis is true only when the license's webservice matches the
                        // module license's webservice.
                        isWebserwis = uLicencja.Webserwis == uLicencjaModule(LicencjaModule).Webserwis ? true : false;
                        // The receipt module license is checked separately with
                        // SprawdzLicencjeModule, using the RECEIPTS module and the argument 20.
                        result = SprawdzLicencjeModule(ErrorsMessage.Module.RECEIPTS, 20);
                        // Receipts require a configured warehouse. The price list is read for the
                        // failure message below but is not part of the run condition.
                        warehouse = uProdukty.ReceiptWarehouse;
                        priceList = uProdukty.ReceiptPriceId;
                        whyIDontAbort = string.Empty;
                        if (isLicense && result.IsLicense && isWebserwis && isWebConnection && warehouse > 0)
                        {
                            try
                            {
                                // sender2 stays null and is passed as is to the loader.
                                int? sender2 = null;

                                var orderIDs = new List<int>();
                                // Same precedence as invoices: the single OneOrderID with OneOrder
                                // set, then the OneOrderIDs list, otherwise an empty list meaning
                                // no ID filter.
                                if (parametryLiniiPolecen.OneOrder && parametryLiniiPolecen.OneOrderID != null)
                                    orderIDs = new List<int>() { (int)parametryLiniiPolecen.OneOrderID };
                                else if (parametryLiniiPolecen.OneOrderIDs.Count > 0)
                                    orderIDs = parametryLiniiPolecen.OneOrderIDs;
                                // Days back uses a positive Days, otherwise
                                // uProdukty.ReceiptDownload. The loaded invoices and viewers are
                                // handed straight to export.
                                sklep_receipt.LoadResult download = sklep_receipt.ZaladujZamowienia(bW, GetConnStr(App.ConnectionEmo.Baza), GetConnStr(), evLog(), SklepId, GetProgram(),
                                        uProdukty, uWebserwis, parametryLiniiPolecen.Days > 0 ? parametryLiniiPolecen.Days : uProdukty.ReceiptDownload,
                                        orderIDs, parametryLiniiPolecen.Numbers, false, false, sender2, IsCheckFileBWS);
                                sklep_receipt.export(bW, evLog(), SklepId, GetProgram(), uProdukty, uSMTP, download.Invoices, download.Viewers, uFTP, uWebserwis,
                                    false, GetConnStr(), GetConnStr(App.ConnectionEmo.Baza), IsCheckFileBWS, wersjaNexo);
                                if (orderIDs.Count > 0)
                                {
                                    // With explicit IDs, fewer exported receipts than requested
                                    // marks a partial run. For example, 5 IDs and 3 receipts set
                                    // PARTIAL_EXPORT and log "5" and "3" as a warning.
                                    if (download.Invoices.Count != orderIDs.Count)
                                    {
                                        parametryLiniiPolecen.ExitCode = (int)EXIT_CODE.PARTIAL_EXPORT;
                                        evLog().WriteEntry(string.Format("Wrzutka - Ilość z list {0}, ilość wyeksportowanych {1}", orderIDs.Count, download.Invoices.Count), EventType.Warning);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                        }
                        else
                        {
                            // Failure reasons are tried in order: connection, warehouse, price
                            // list, module license, webservice match; InvoicesPayment is the
                            // remaining case, reached for example when only isLicense is false.
                            if (!isWebConnection) whyIDontAbort = ErrorsMessage.SklepBrakPolaczenia;
                            else if (warehouse == 0) whyIDontAbort = ErrorsMessage.BrakMagazynuWPrzycisku;
                            else if (priceList == 0) whyIDontAbort = ErrorsMessage.BrakCennkak;
                            else if (!result.IsLicense) whyIDontAbort = ErrorsMessage.BrakAktywnejLicencji;
                            else if (!isWebserwis) whyIDontAbort = ErrorsMessage.MoztliwoscPobraniaParagonow;
                            else whyIDontAbort = ErrorsMessage.InvoicesPayment;
                        }
                        // whyIDontAbort was reset to empty before the check, so a report and an
                        // error entry are written only when a reason was set.
                        if (whyIDontAbort != string.Empty)
                        {
                            if (uProdukty.SendOrdersReport) SendRaport(ErrorsMessage.RECEIPTS, whyIDontAbort, uSMTP);
                            evLog().WriteEntry(whyIDontAbort, EventLogEntryType.Error);
                        }
                        break;
                    #endregion
                    #region Faktury
                    case parametryLiniiPolecen.Polecenia.FakturyImport:
                        // When AddInvoice is on and InvoiceInERPOrder is off, the whole import is
                        // skipped.
                        if (uProdukty.AddInvoice && !uProdukty.InvoiceInERPOrder) whyIDontAbort = ErrorsMessage.FunkcjaWyłączona;
                        else
                        {
                            isWebserwis = uLicencja.Webserwis == uLicencjaModule(LicencjaModule).Webserwis ? true : false;
                            // The invoice module license is checked the same way as receipts, but
                            // with the INVOICES module.
                            result = SprawdzLicencjeModule(ErrorsMessage.Module.INVOICES, 20);
                            warehouse = uProdukty.InvoiceWarehouse;
                            priceList = uProdukty.InvoicePriceId;
                            whyIDontAbort = string.Empty;
                            // Unlike receipts, invoices also require a positive price list ID.
                            if (isLicense && result.IsLicense && isWebserwis && isWebConnection && warehouse > 0 && priceList > 0)
                            {
                                sklep_invoice faktury = new sklep_invoice(GetConnStr(), GetConnStr(App.ConnectionEmo.Baza));
                                faktury.IdUstawienia = SklepId;
                                faktury.IsCheckFileBWS = IsCheckFileBWS;
                                faktury.uSMTP = uSMTP;
                                faktury.WersjaNexo = wersjaNexo;
                                faktury.uProdukty = uProdukty; faktury.uWebserwis = uWebserwis;
                                faktury.uFTP = uFTP;
                                faktury.wTle = true; faktury.evLog = evLog(); faktury.IdProgramu = GetProgram();
                                faktury.CurrentStates = parametryLiniiPolecen.CurrentStates;
                                faktury.Days = parametryLiniiPolecen.Days;
                                // A single OneOrderID becomes a one-element list without setting
                                // OneOrder; a non-empty OneOrderIDs list also sets OneOrder. Order
                                // numbers are the last fallback.
                                if (parametryLiniiPolecen.OneOrder && parametryLiniiPolecen.OneOrderID != null)
                                    faktury.OneOrderIDs = new List<int>() { (int)parametryLiniiPolecen.OneOrderID };
                                else if (parametryLiniiPolecen.OneOrderIDs.Count > 0)
                                {
                                    faktury.OneOrder = true;
                                    faktury.OneOrderIDs = parametryLiniiPolecen.OneOrderIDs;
                                }
                                else if (parametryLiniiPolecen.Numbers.Count > 0)
                                {
                                    faktury.OrderNumbers = parametryLiniiPolecen.Numbers;
                                }
                                if (sqlCmd)
                                {
                                    faktury.Zaladuj(faktury.bWload);
                                    faktury.export(faktury.bWexport);
                                    // After export, the current processing entries of the Invoice
                                    // type are removed for the invoices in xInvoice.
                                    Formatki.Sklep.sklep_invoice.RemoveCurrentProcessing(SklepId, (int)Formatki.ProcessingType.Invoice,
                                        faktury.xInvoice, GetConnStr(App.ConnectionEmo.Baza));
                                    // Partial when IDs were given and the exported count differs.
                                    // For example, 4 IDs and 4 invoices pass, while 4 IDs and 2
                                    // invoices set PARTIAL_EXPORT.
                                    if (faktury.OneOrderIDs.Count > 0 && faktury.xInvoice.Count != faktury.OneOrderIDs.Count)
                                    {
                                        parametryLiniiPolecen.ExitCode = (int)EXIT_CODE.PARTIAL_EXPORT;
                                        evLog().WriteEntry(string.Format("Wrzutka - Ilość z list {0}, ilość wyeksportowanych {1}", faktury.OneOrderIDs.Count, faktury.xInvoice.Count), EventType.Warning);
                                    }
                                }
                                else faktury.ShowDialog();
                            }
                            else
                            {
                                if (!isWebConnection) whyIDontAbort = ErrorsMessage.SklepBrakPolaczenia;
                                else if (warehouse == 0) whyIDontAbort = ErrorsMessage.BrakMagazynuWPrzycisku;
                                else if (priceList == 0) whyIDontAbort = ErrorsMessage.BrakCennkak;
                                else if (!result.IsLicense) whyIDontAbort = ErrorsMessage.BrakAktywnejLicencji;
                                else if (!isWebserwis) whyIDontAbort = ErrorsMessage.MoztliwoscPobraniaFaktury;
                                else whyIDontAbort = ErrorsMessage.InvoicesPayment;
                            }
                            if (whyIDontAbort != string.Empty)
                            {
                                if (uProdukty.SendOrdersReport) SendRaport(ErrorsMessage.Invoices, whyIDontAbort, uSMTP);
                                evLog().WriteEntry(whyIDontAbort, EventLogEntryType.Error);
                            }
                        }
                        break;
                    #endregion
                    #region Zamówienia Potwierdź pobranie
                    case parametryLiniiPolecen.Polecenia.ZamowieniaImport:
                        // The ID list is OneOrderIDs when that has entries, otherwise the single
                        // OneOrderID converted through its string form, or empty when that is
                        // null.
                        List<int> ordersList = parametryLiniiPolecen.OneOrderIDs.Count > 0 ? parametryLiniiPolecen.OneOrderIDs :
                                            (parametryLiniiPolecen.OneOrderID == null ? new List<int>() : new List<int>() { int.Parse(parametryLiniiPolecen.OneOrderID.ToString()) });
                        // With no IDs, only a warning is logged and the exit code is not changed.
                        if (ordersList.Count == 0)
                        {
                            evLog().WriteEntry("Wrzutka - Nie przekazano idków dokumentów.", EventType.Warning);
                        }
                        else
                        {
                            var wersjaNexoInternal = string.Empty;
                            // Computes its own program version string in the same way as
                            // wersjaNexo, for this case's API URL.
                            if (program == bralaVik.nProgram.Program.NexoSQL) wersjaNexoInternal = PrzygotujProgramPodWersjeNexo(evLog());
                            // The connection object comes from the factory for the current program
                            // and is disposed when the block ends.
                            using ( lormeVan.Set.Connection.iConnection con = lormeVan.Set.Fabryka.GetConn(program) )
                            {
                                // TrzymajPolaczenie is true. GUID is a new value for each run when
                                // OnlyOneConnection is on, otherwise empty.
                                con.Dane = new lormeVan.Set.Connection.Wejcie()
                                {
                                    AppConfig = new DbConfigParameters(),
                                    DefaultConfig = new DbConfigParametersDefault(),
                                    IdUstawienia = SklepId,
                                    EmoDB = App.ConnectionEmo.Baza,
                                    TrzymajPolaczenie = true,
                                    ErrorLogCmd = uProdukty.ErrorLogCmd,
                                    UrlAPI = GetURL(GetERPDatabase(), GetConnStr(App.ConnectionEmo.Baza), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexoInternal),
                                    GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty
                                };
                                // If Open fails, nothing is updated and the exit code becomes
                                // ERROR_CONNECTION.
                                if ( con.Open() )
                                {
                                    using ( lormeVan.Set.Zamowienia.IZamowienia met = lormeVan.Set.Fabryka.GetZamowienia(program) )
                                    {
                                        // The order service reuses con.Dane's connection and URL,
                                        // which are read only after Open succeeded, with no
                                        // transaction.
                                        met.Conn = con.Dane.Conn;
                                        met.Trans = null;
                                        met.UrlAPI = con.Dane.UrlAPI;
                                        var config = new DbConfigParameters();
                                        // Credentials come from a fresh DbConfigParameters and are
                                        // decrypted with CryptoDES.Decrypt. A non-empty
                                        // SecondDatabaseName is preferred over DatabaseName.
                                        met.ConnectionInfo = new lormeVan.Set.Zamowienia.ConnectionInfo()
                                        {
                                            AppPassword = global::bralaVik.Cryptography.CryptoDES.Decrypt(config.AppPassword),
                                            AppUserName = global::bralaVik.Cryptography.CryptoDES.Decrypt(config.AppUserName),
                                            DatabaseName = !string.IsNullOrEmpty(config.SecondDatabaseName) ? config.SecondDatabaseName : config.DatabaseName,
                                            IsWindowsAuthentication = config.IsWindowsAuthentication,
                                            Password = global::bralaVik.Cryptography.CryptoDES.Decrypt(config.Password),
                                            Server = config.Server,
                                            UserName = global::bralaVik.Cryptography.CryptoDES.Decrypt(config.UserName),
                                            Przekazano = true
                                        };

                                        // Each ID is handled on its own; a failure sets the exit
                                        // code but the loop continues, so the code reflects the
                                        // failures that happened.
                                        foreach (var ids in ordersList)
                                        {
                                            var error = string.Empty;
                                            // Flag mode takes precedence over package mode. With
                                            // neither switch set, the loop does nothing for each
                                            // ID.
                                            if (parametryLiniiPolecen.WorkerOrderOnlyFlag)
                                            {
                                                int stateId = 0;
                                                // WorkerStateId must parse as an integer state. A
                                                // failed parse logs a critical entry and sets
                                                // ERROR_UPDATE once per ID.
                                                if (int.TryParse(parametryLiniiPolecen.WorkerStateId, out stateId))
                                                {
                                                    if (!met.ZmienFlage(ids, 0, SklepId, uProdukty.UzytkownikId, string.Empty, string.Empty, stateId, "Wykonaj", out error))
                                                    {
                                                        evLog().WriteEntry(string.Format("Błąd zmiany statusu dokumentu [{0}]. Message: [{1}]", ids, met.ErrMsg), EventType.Critical);
                                                        parametryLiniiPolecen.ExitCode = (int)EXIT_CODE.ERROR_UPDATE;
                                                    }
                                                    else
                                                    {
                                                        if (uProdukty.ErrorLogCmd) evLog().WriteEntry(string.Format("Wrzutka - [{0}] : Status: [{1}]", ids, error), EventType.Information);
                                                    }
                                                }
                                                else
                                                {
                                                    evLog().WriteEntry(string.Format("Wrzutka - Nie przekazano idków do zmiany statusy. Przekazany ident [{0}]", parametryLiniiPolecen.WorkerStateId), EventType.Critical);
                                                    parametryLiniiPolecen.ExitCode = (int)EXIT_CODE.ERROR_UPDATE;
                                                }
                                            }
                                            else if (parametryLiniiPolecen.WorkerOrderOnlyPackage)
                                            {
                                                // In package mode WorkerStateId is used as the
                                                // package number. The carrier and flag are left
                                                // empty or zero, and the package fields fall back to
                                                // empty when uProdukty is null.
                                                if (!met.ZmienNumerPrzesylki(new emo.SharedCode.webAPI.Order.Dokumenty.SetPaczka()
                                                {
                                                    DokId = ids,
                                                    NumerPaczki = parametryLiniiPolecen.WorkerStateId,
                                                    Dostawca = string.Empty,
                                                    DostawcaId = 0,
                                                    IdProgramu = program,
                                                    PolePaczki = uProdukty?.PolePaczki ?? string.Empty,
                                                    PoleSpedytor = uProdukty?.PoleSpedytor ?? string.Empty,
                                                    FlagId = 0
                                                }, out error))
                                                {
                                                    evLog().WriteEntry(string.Format("Błąd wstawiania numeru paczki dla [{0}]. Message: [{1}]", ids, met.ErrMsg), EventType.Critical);
                                                    parametryLiniiPolecen.ExitCode = (int)EXIT_CODE.ERROR_PACKAGE;
                                                }
                                                else
                                                {
                                                    if (uProdukty.ErrorLogCmd) evLog().WriteEntry(string.Format("Wrzutka - [{0}] : Paczka: [{1}]", ids, error), EventType.Information);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    evLog().WriteEntry("Wrzutka - Nie nawiązano połączenia z bazą danych AplikacjiWww.", EventType.Critical);
                                    parametryLiniiPolecen.ExitCode = (int)EXIT_CODE.ERROR_CONNECTION;
                                }
                            }
                        }

                        break;
                    #endregion
                    #region Kopia bazy danych
                    case parametryLiniiPolecen.Polecenia.KopiaBazyDanych:
                        if (IsLicense && isWebConnection)
                        {
                            try
                            {
                                var connectionString = GetConnStr(App.ConnectionEmo.Baza);
                                var baza = App.ConnectionEmo.Baza;
                                // The name is built as the database name, "_kopia_do_", the
                                // current date in the current culture's short date format, and
                                // "_". Any "]" is doubled so the name stays inside the bracket
                                // quoting.
                                baza = string.Concat(baza, "_kopia_do_", DateTime.Now.ToShortDateString(), "_");
                                using (ralrotro db = new ralrotro(connectionString))
                                {
                                    db.Database.ExecuteSqlCommand(string.Format("RESTORE DATABASE [{0}] FROM DISK = ''", baza.Replace("]", "]]")));
                                }
                            }
                            catch (Exception ex)
                            {
                                evLog().WriteEntry("Error: " + ex.Message, EventType.Error);
                            }
                        }
                        else
                        {
                            if (!isWebConnection) evLog().WriteEntry(ErrorsMessage.SklepBrakPolaczenia, EventLogEntryType.Error);
                            else evLog().WriteEntry(ErrorsMessage.BrakAktywnejLicencji, EventLogEntryType.Error);
                        }
                        break;
                        #endregion
                }

                // Written after any command, including ones that logged an error, but not after an
                // exception that escaped a case.
                if (uProdukty.ErrorLogCmd) evLog().WriteEntry(ErrorsMessage.TrybWykonaniaKoniec, EventType.Information);

                // Auto-close applies only to commands that do not leave a window open; Serwis and
                // Help are excluded.
                if (parametryLiniiPolecen.Exit
                    && parametryLiniiPolecen.Polecenie != parametryLiniiPolecen.Polecenia.Serwis
                    && parametryLiniiPolecen.Polecenie != parametryLiniiPolecen.Polecenia.Help)
                {
                    // The value in parametryLiniiPolecen.ExitCode becomes the process exit code,
                    // for example PARTIAL_EXPORT after a partial receipt export.
                    Environment.ExitCode = parametryLiniiPolecen.ExitCode;
                    Environment.ExitCode = parametryLiniiPolecen.ExitCode;
                    Close();
                }
            }
            else if (parametryLiniiPolecen.Close && parametryLiniiPolecen.Exit)
            {
                // Reached when Close and Exit are set and the main branch was skipped: no command
                // runs, only the exit code is set and the form closes.
                if (uProdukty.ErrorLogCmd) evLog().WriteEntry(ErrorsMessage.TrybWykonaniaBrakUstawienia, EventType.Information);
                Environment.ExitCode = parametryLiniiPolecen.ExitCode;
                Environment.ExitCode = parametryLiniiPolecen.ExitCode;
                Close();
            }
        }
    }
}
