/*
 * Static helpers for order processing: they pick the shop-side order identifier, mark or unlock
 * queue rows, find and fill a deployment folder next to the SQL Server data path, and e-mail a
 * delivery report. makeOrderMsg is the main path: it sends a status to the shop, optionally
 * notifies the customer by SMS and e-mail, then saves the order through AddOrderToDB. Each
 * database helper opens its own ralrotro context from the given connection string, so no context
 * is shared between calls. Most failures are written to the optional EventLogHelper or returned as
 * text rather than thrown. GetDeploymentsPath calls GetNexoPath first and builds its path only if
 * that call reports success.
 */
#region Using directives

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using bralaVik;
using bralaVik.Rejestry;
using emoToolKit.Eksport.Interface;
using System.Linq;
using bralaVik.web;
using static bralaVik.web.dok;
using subiekt2sklep.model;
using System.Data.Entity;
using Z.EntityFramework.Extensions;
using System.Transactions;
using System.Data.SqlClient;
using bralaVik.Rejestry.Helpers;

using emoToolKit.Eksport.Interface.Zamowienia;
using emoToolKit.Eksport.Interface.Status;
using bralaVik.Helpers;
using System.Security.Cryptography;

#endregion

namespace subiekt2sklep.Formatki
{
    public partial class sklep_zam : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Returns the identifier the given web service expects. The switch is case-sensitive, so
        /// only "prestashop" and "Prestashop" take OrderNumber; "PRESTASHOP" falls to the default.
        /// </summary>
        public static string getOrderID(WhatNumber input)
        {
            string getId = string.Empty;
            switch (input.Webserwis)
            {
                case "prestashop":
                case "Prestashop":
                    getId = input.OrderNumber;
                    break;
                case "GM_Zamowienia":
                    getId = input.OrderNumberReplace;
                    break;
                // Any other service name, including null, uses the numeric OrderId as text.
                default:
                    getId = input.OrderId.ToString();
                    break;
            }
            return getId;
        }

        /// <summary>
        /// Stamps the current time as UnlockDate on every blocked queue row for this setting and
        /// document. Errors are logged, not rethrown, and with a null evLog they are silently
        /// dropped.
        /// </summary>
        public static void UnlockDate(int IdUstawienia, int DokId, EventLogHelper evLog, string ConnStrEmo)
        {
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // UpdateFromQuery runs one UPDATE in the database without loading the rows, so
                    // SaveChanges is not needed and tracked entities are not refreshed.
                    db.Queues
                        .Where(q => q.Setting == IdUstawienia && q.OrderID == DokId && q.Block == true)
                        .UpdateFromQuery(qq => new queue { UnlockDate = (DateTime?)DateTime.Now });
                }
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("UnlockDate: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Links an event to exactly one queue row, the newest by Date among rows of this setting,
        /// document and document type that have no event yet. For example, with unstamped rows
        /// dated 10:00 and 11:00, only the 11:00 row gets the EventId.
        /// </summary>
        public static void StampQueueEvent(int IdUstawienia, int DokId, int typeDoc, int EventId, EventLogHelper evLog, string ConnStrEmo)
        {
            // Event ids of zero or below are treated as "no event", and nothing is written.
            if (EventId <= 0)
                return;
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    queue qe = db.Queues
                        .Where(q => q.Setting == IdUstawienia && q.OrderID == DokId && q.DocType == typeDoc && q.EventID == null)
                        .OrderByDescending(qq => qq.Date)
                        .FirstOrDefault();
                    // If no unstamped row matches, the call does nothing and reports nothing.
                    if (qe != null)
                    {
                        qe.EventID = EventId;
                        db.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("StampQueueEvent: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Tells whether the event with this id asks for the queue entry to be removed. An unknown
        /// id, or any exception while reading the event list, gives false.
        /// </summary>
        public static bool CheckEvent(int EventId)
        {
            try
            {
                lormeVan.Set.Zamowienia.Event eve = lormeVan.Set.Zamowienia.ImportDokumentu.Events.Where(ev => ev.Id == EventId).FirstOrDefault();
                if (eve != null)
                {
                    return eve.RemoveQueue;
                }
                else
                {
                    return false;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// Copies exeFileName from the current working directory into pathToDeploy, overwriting an
        /// existing copy. It returns false when the source file is missing.
        /// </summary>
        public static bool CopyNexoExe(string pathToDeploy, string exeFileName, EventLogHelper evLog)
        {
            bool br = false;
            string serviceExe = string.Format("{0}\\{1}", Directory.GetCurrentDirectory(), exeFileName);
            string sciezkaExe = string.Format(@"{0}\{1}", pathToDeploy, exeFileName);
            try
            {
                if (File.Exists(serviceExe))
                {
                    File.Copy(serviceExe, sciezkaExe, true);
                    br = true;
                }
                else
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry(string.Format("Plik '{0}' nie odnaleziony.", serviceExe), System.Diagnostics.EventLogEntryType.Error);
                        br = false;
                    }
                    br = false;
                }
            }
            catch (Exception ex)
            {
                // When the copy throws but the source file exists, the method reports true and
                // writes no log entry. Only an exception with a missing source is logged and
                // returns false.
                if (!File.Exists(serviceExe) && evLog != null)
                {
                    evLog.WriteEntry("CopyNexoExe: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    br = false;
                }
                else
                {
                    br = true;
                }
            }
            return br;
        }

        /// <summary>
        /// Reads the SQL Server instance default data path into Path. br starts as true, so an
        /// empty query result still returns true with Path left empty. Only an exception returns
        /// false.
        /// </summary>
        public static bool GetNexoPath(out string Path, string newDbName, string ConnStr)
        {
            bool br = true;
            Path = string.Empty;
            try
            {
                using (ralrotro dbmodel = new ralrotro(ConnStr))
                {
                    // serverproperty('instancedefaultdatapath') is a built-in SQL Server function;
                    // the cast turns its sql_variant result into text that SqlQuery<string> can
                    // read.
                    string sql = @"SELECT CAST(serverproperty(N'instancedefaultdatapath') as nvarchar(255))";
                    string npath = dbmodel.Database.SqlQuery<string>(sql).FirstOrDefault();
                    if (!string.IsNullOrEmpty(npath))
                    {
                        br = true;
                        Path = npath;
                    }
                }
            }
            catch (Exception)
            {
                br = false;
            }
            return br;
        }

        /// <summary>
        /// Builds the "Wdrozenia" folder path for the Nexo and WebAPI programs only. Other program
        /// values, or a failed GetNexoPath, give an empty string.
        /// </summary>
        public static string GetDeploymentsPath(string dbName, string ConnStr, int Program)
        {
            string sciezka = string.Empty;
            if ((bralaVik.Programy.ERP.Nexo == Program) || (bralaVik.Programy.ERP.WebAPI == Program))
            {
                string NexoPath = string.Empty;
                if (GetNexoPath(out NexoPath, dbName, ConnStr))
                {
                    string returnPath = string.Empty;
                    string KeyBest = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";
                    string OneWow = @"SOFTWARE\wow6432Node\Microsoft\Microsoft SQL Server\Instance Names\SQL";
                    string nKeyIn = @"InstalledInstances";
                    string strEmptyVal = string.Empty;
                    // The 32-bit-on-64-bit registry view is read first, and the native key is used
                    // only when that value is null or empty.
                    string OneRegPath = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + OneWow, nKeyIn, strEmptyVal);
                    if (string.IsNullOrEmpty(OneRegPath))
                    {
                        OneRegPath = (string)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + KeyBest, nKeyIn, strEmptyVal);
                    }
                    if (!string.IsNullOrEmpty(OneRegPath))
                    {
                        // A relative data path goes under the instance name, while an absolute one is
                        // used alone. For example, path "D:\Data" gives "D:\Data\Wdrozenia".
                        returnPath = Path.Combine(OneRegPath, NexoPath, "Wdrozenia");
                    }
                    else
                    {
                        // Fallback when no instance name is found in the registry: the data path
                        // is placed under the local application data folder.
                        if (NexoPath.Contains(@".\"))
                        {
                            returnPath = string.Format(@"{0}\Nexo_eSOT\{1}\Wdrozenia", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), NexoPath);
                        }
                        else
                        {
                            // For example, a data path "X" gives
                            // "<LocalAppData>\Nexo_eSOT\MSSQL13.X\MSSQL\DATA\Wdrozenia".
                            returnPath = string.Format(@"{0}\Nexo_eSOT\MSSQL13.{1}\MSSQL\DATA\Wdrozenia", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), NexoPath);
                        }
                    }
                    sciezka = returnPath;
                }
                else
                {
                    sciezka = string.Empty;
                }
            }
            return sciezka;
        }

        /// <summary>
        /// E-mails the delivery report as HTML with one paragraph per entry. An empty list still
        /// sends a message that holds only the heading.
        /// </summary>
        public static void SendRaport(List<ReportViewModel> report, SMTP uSMTP, EventLogHelper evLog)
        {
            // All five SMTP text fields must be non-blank and the port positive. Otherwise nothing
            // is sent and only a log entry is written.
            if (!string.IsNullOrWhiteSpace(uSMTP.Pwd) &&
                            !string.IsNullOrWhiteSpace(uSMTP.User) &&
                            !string.IsNullOrWhiteSpace(uSMTP.Mail) &&
                            !string.IsNullOrWhiteSpace(uSMTP.Host) &&
                            !string.IsNullOrWhiteSpace(uSMTP.To) &&
                            uSMTP.Port > 0)
            {
                emoToolKit.ERP.email mail = new emoToolKit.ERP.email(uSMTP.Pwd, uSMTP.User,
                                                                    uSMTP.Mail, uSMTP.Host, uSMTP.To, uSMTP.SMTPSSL, uSMTP.SMTPTLS, uSMTP.Port);
                mail.Subject = "Raport z dostarczonych paczek.";
                mail.isHTML = true;
                string msg = "<html><body>";
                msg += string.Format("<p>{0}</p>", "Raport z dostarczonych paczek.");
                foreach (ReportViewModel rm in report)
                {
                    msg += string.Format("<p>{0}: {1}, Numer: {2}, Komunikat: {3} <br/><hr></p>", rm.Id, rm.Zamowienie, rm.Klient, rm.Komunikat);
                }

                msg += "</body></html>";
                mail.HTML = msg;
                // Send failures are logged with the mail object's ErrMsg and are not returned to
                // the caller.
                if (!mail.Send(uSMTP.To, null))
                {
                    if (evLog != null)
                        evLog.WriteEntry("SendRaport: " + mail.ErrMsg, System.Diagnostics.EventLogEntryType.Error);
                }
            }
            else
            {
                if (evLog != null)
                    evLog.WriteEntry("Nie wypełnione pola ustawień SMTP dla raportu dostarczonych online.", System.Diagnostics.EventLogEntryType.Error);
            }
        }
        
        /// <summary>
        /// Returns Result true only when the shop accepted the status and, for non-event calls, the
        /// order was also saved. SMS or e-mail failures are logged but never change Result.
        /// </summary>
        public static MessageResult makeOrderMsg(MessageInput input)
        {
            MessageResult result = new MessageResult() { errMsg = string.Empty, Result = false };
            try
            {
                // The sender object is built with the PrestaWS service name, and its Input is
                // filled below before Wyslij sends it.
                emoToolKit.Eksport.statusy pS = new emoToolKit.Eksport.statusy(bralaVik.Base.GetDokument.GetServiceName(bralaVik.Rejestry.Helpers.Webserwis.PrestaWS),
                input.IdUstawienia, input.uWebserwis, input.uProdukty, input.ConnStrEmo, null);

                // BezStatusu is true only when the caller does not force a status and the product
                // settings say no status. GUIDs falls back to an empty list, never null, when
                // there are no ManyOrders.
                pS.Input = new Status()
                {
                    TagID = input.msg.TagID,
                    GUID = input.msg.GUID,
                    GUIDs = (input.msg.ManyOrders != null && input.msg.ManyOrders.Count > 0) ?
                            input.msg.ManyOrders.Select(o => o.GUID).ToList() : new List<string>(),
                    Lines = input.lines,
                    OrderId = input.msg.id,
                    OrderNumer = input.msg.numer,
                    Komunikat = string.Empty,
                    BezStatusu = (!input.AlwaysSendStatus && input.uProdukty.BezStatusu),
                    Aktualizacja = string.Empty,
                    czyZrealizowano = false,
                    DokumentSubiekt = input.msg.extId,
                    DokumnetSubiektNumer = input.msg.extNr,
                    czyWyslanoEmail = false,
                    Id = input.msg.SelectedState,
                    NumerPaczki = string.Empty,
                    ReplaceLines = input.msg.ReplaceLines,
                    ReplaceLinesWithRemove = input.msg.ReplaceLinesWithRemove,
                    Field1 = input.uProdukty.NumberZKField1,
                    SendBraki = input.uProdukty.BrakiZwrot,
                    MsgBraki = input.msg.MsgZwrotBraki,
                    Kompletacja = input.msg.Kompletacja,
                    CzyWymusicSzukanieProduktowPoEAN = input.uProdukty.SzukajPoKodzieKreskowymProdukty,
                    SetOrderOnlyInvoice = input.uProdukty.SetOrderOnlyInvoice,
                    OrderPDF = input.msg.OrderPDF
                };

                pS.SKUStatuses = skuStatuses;

                bool SMSmsg = false;
                bool EmailMsg = false;
                emoToolKit.ERP.baza.Message mConf = null;
                string mail = input.msg.Mail;
                // Event calls skip the message template lookup, so mConf stays null and SMSmsg and
                // EmailMsg stay false.
                if (!input.IsOrderEvent)
                {
                    using (ralrotro ctx = new ralrotro(input.ConnStrEmo))
                    {
                        //Statusy
                        statusy s = ctx.statusy.Where(ss => ss.st_SklepId == input.msg.SelectedState && ss.st_Sklep == input.IdUstawienia).FirstOrDefault();
                        // With no status row for the selected shop state, no customer message is
                        // prepared and Komunikat stays empty.
                        if (s != null)
                        {
                            mConf = new emoToolKit.ERP.baza.Message();
                            mConf.Komunikat = s.st_Komunikat;
                            mConf.Subject = s.st_Subject;
                            mConf.HTML = s.st_HTML;
                            mConf.msgSMS = s.st_msgSMS;
                            mConf.zmNrSubiekt = input.msg.extNr;
                            mConf.zmNrSklep = input.msg.numer;
                            mConf.Magazyn = (input.uProdukty.StatusMagazyn ? input.msg.Magazyn : string.Empty);
                            mConf.Make();

                            EmailMsg = input.uProdukty.SendMail;

                            // With no template text, Komunikat comes from the "SendEmail" app
                            // setting. When StatusMagazyn is on, the warehouse part from
                            // "SendEmailMagazyn" is inserted into it. A missing key throws here,
                            // and the outer catch reports it.
                            if (string.IsNullOrEmpty(mConf.Komunikat))
                            {
                                string par1 = string.Empty;
                                if (input.uProdukty.StatusMagazyn)
                                {
                                    par1 = string.Format(System.Configuration.ConfigurationManager.AppSettings["SendEmailMagazyn"].ToString(), input.msg.Magazyn);
                                }
                                pS.Input.Komunikat = string.Format(System.Configuration.ConfigurationManager.AppSettings["SendEmail"].ToString(), par1);
                            }
                            else
                            {
                                pS.Input.Komunikat = mConf.Komunikat;
                            }

                            // A null st_SMS counts as false.
                            SMSmsg = s.st_SMS.GetValueOrDefault();
                        }
                    }
                }
                // If the shop rejects the status, errMsg takes the sender's error and Result stays
                // false. No notification or save happens.
                if (pS.Wyslij())
                {
                    // Event calls finish here as a success, with no notifications and no
                    // AddOrderToDB.
                    if (input.IsOrderEvent)
                    {
                        result.Result = true;
                        result.errMsg = string.Empty;
                    }
                    else
                    {
                        // This checks the raw product setting, not the BezStatusu computed into
                        // Input, so AlwaysSendStatus does not turn notifications back on.
                        if (!input.uProdukty.BezStatusu)
                        {
                            string Tele = input.msg.Telefon;
                            // mConf is never null here, because SMSmsg can be true only when a
                            // status row was found.
                            if (SMSmsg && input.uSMS.On && !string.IsNullOrWhiteSpace(Tele))
                            {
                                emoToolKit.ERP.SMS sms = new emoToolKit.ERP.SMS(input.uSMS, input.IdUstawienia);
                                if (!sms.Send(Tele, mConf.msgSMS, false) && input.evLog != null)
                                {
                                    input.evLog.WriteEntry(string.Concat("step_formatki: By: ", sms.ErrMsg), System.Diagnostics.EventLogEntryType.Error);
                                }
                            }

                            // An e-mail needs the SendMail setting, a non-blank message and a
                            // customer address. EmailMsg too is set only when mConf was built.
                            if (EmailMsg && !string.IsNullOrWhiteSpace(pS.Input.Komunikat) && !string.IsNullOrWhiteSpace(mail))
                            {
                                emoToolKit.ERP.email m = new emoToolKit.ERP.email(input.uSMTP.Pwd, input.uSMTP.User,
                                                                    input.uSMTP.Mail, input.uSMTP.Host, mail, input.uSMTP.SMTPSSL, input.uSMTP.SMTPTLS, input.uSMTP.Port);
                                // An empty subject uses the default subject text, and a non-empty
                                // HTML template switches the mail to HTML.
                                m.Subject = (mConf.Subject != string.Empty) ? mConf.Subject : "Informacja o zmianie statusu zamówienia";
                                string Attach = string.Empty;
                                if (mConf.HTML != string.Empty)
                                {
                                    m.HTML = mConf.HTML;
                                    m.isHTML = true;
                                }
                                else
                                {
                                    m.isHTML = false;
                                }
                                m.Body = pS.Input.Komunikat;
                                // BCC is set to the empty Attach string, so no blind copy address
                                // is added.
                                m.BCC = Attach;

                                if (!m.Send(mail, null) && input.evLog != null)
                                {
                                    input.evLog.WriteEntry(string.Format("step_formatki: Po: {0}", m.ErrMsg), System.Diagnostics.EventLogEntryType.Error);
                                }
                            }
                        }
                        // The order is saved after any notifications and whether or not a status
                        // was required. Each input line is first converted with
                        // ToSubiektLineModel.
                        Msg result1 = AddOrderToDB(input.uProdukty.BezStatusu, input.msg, input.lines.Select(ToSubiektLineModel).ToList<zamowienia_lines>(),
                                input.suma, input.status, input.IdUstawienia, input.ConnStrEmo, input.uProdukty,
                                input.msg.ManyOrders, input.MarketPlace, input.COD, input.msg.AutomatActions
                            );

                        // A save error turns the whole result into a failure, even though the shop
                        // already received the status.
                        if (result1.Error)
                        {
                            result.Result = false;
                            result.errMsg = string.Concat("step_formatki: AfterSaveStatus: " + result1.Message);
                            if (input.evLog != null)
                                input.evLog.WriteEntry(string.Format("AfterSaveStatus: {0}", result1.Message), System.Diagnostics.EventLogEntryType.Error);
                        }
                        else
                        {
                            result.Result = true;
                            result.errMsg = string.Empty;
                        }
                    }
                }
                else
                {
                    result.errMsg = pS.ErrMsg;
                }
            }
            catch (Exception wTry)
            {
                // Any exception, including one from the template lookup or the sender, is returned
                // as text with Result false, not rethrown.
                result.errMsg = "step_formatki: Sendo: " + wTry.Message;
                result.Result = false;
            }
            return result;
        }
    }
}
