/*
 * Looks up shop-side order data (shop id, shop number and GUID) from the zamowienia table,
 * finishes the document load by binding the results to the grid, and emails invoice PDFs through
 * the configured SMTP settings. The three lookups never throw: on no match or any exception they
 * return a ShopNumber with Id 0 and an empty Number. The load worker's completion handler decides
 * what runs next. In background mode (wTle) it starts bWexport when documents were loaded and
 * closes the form otherwise. bWexport_DoWork then calls Export on the worker thread.
 */
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using emoToolKit;
using emoToolKit.ExtensionMethods;
using Newtonsoft.Json;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using emoToolKit.ERP;
using subiekt2sklep.Formatki.Subiekt;

namespace subiekt2sklep.Formatki.Subiekt {
    public partial class s_faktury : RadForm
    {
        /// <summary>
        /// Uses the caller's context to find the row for this ERP order in the current settings'
        /// shop (IdUstawienia), then copies its shop id, number and GUID. A null lz_IdSklepu
        /// becomes 0.
        /// </summary>
        private ShopNumber GetOrderNumber(int ErpOrder, ralrotro dc)
        {
            ShopNumber shopNumber = new ShopNumber { Id = 0, Number = string.Empty };

            try
            {
                string query = $"Select lz_NumerSklepu as nrerp, lz_IdSklepu as id, lz_GUID as GUID from zamowienia where lz_Sklep = {IdUstawienia} and lz_Zamowienie = {ErpOrder}";

                // When several rows match the same order and shop, only the first one is used.
                zamowienia chkp = dc.zamowienia.Where(w => w.lz_Zamowienie == ErpOrder && w.lz_Sklep == IdUstawienia).FirstOrDefault();
                if (chkp != null)
                {
                    shopNumber = new ShopNumber
                    {
                        Id = (int)chkp.lz_IdSklepu.GetValueOrDefault(),
                        Number = chkp.lz_NumerSklepu,
                        GUID = chkp.lz_GUID
                    };
                }
            }
            catch (Exception ex)
            {
                // The error is logged only if evLog is set, and the caller gets the empty result,
                // so a failed query looks the same as a missing row.
                if (evLog != null) evLog.WriteEntry($"SELECT MS SQL ERROR ERP ORDER {ErpOrder}: {ex.Message}", EventType.Error);
                shopNumber = new ShopNumber { Id = 0, Number = string.Empty };
            }
            return shopNumber;
        }

        /// <summary>
        /// Looks up by shop order id within the current shop and opens its own context from
        /// Form1.GetConnStr(10). SqlQuery maps the result columns onto ShopNumber properties by
        /// name.
        /// </summary>
        private ShopNumber GetOrderFaktura (int? id)
        {
            ShopNumber shopNumber = new ShopNumber { Id = 0, Number = string.Empty };
            try
            {
                using (ralrotro dc = new ralrotro(Form1.GetConnStr(10)))
                {
                    string query = string.Empty;
                    query = $"Select lz_NumerSklepu as nrerp, lz_IdSklepu as id, lz_GUID as GUID from zamowienia where lz_Sklep = {IdUstawienia} and lz_IdSklepu = {id}";

                    List<ShopNumber> list = dc.Database.SqlQuery<ShopNumber>(query).ToList();
                    if (list != null && list.Count > 0)
                    {
                        // Only the first row is kept if the shop id appears more than once.
                        shopNumber = list.FirstOrDefault();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a connection error, yields the empty result and nothing
                // is logged.
                shopNumber = new ShopNumber { Id = 0, Number = string.Empty };
            }
            return shopNumber;
        }

        private ShopNumber GetOrderFaktura(int? id, string numerDokumentu)
        {
            ShopNumber shopNumber = new ShopNumber { Id = 0, Number = string.Empty };
            try
            {
                using (ralrotro dc = new ralrotro(Form1.GetConnStr(10)))
                {
                    string query = string.Empty;
                    query = $"Select lz_NumerSklepu as nrerp, lz_IdSklepu as id, lz_GUID as GUID from zamowienia where lz_NumerDokumentu = @p0 and lz_IdSklepu = {id}";

                    List<ShopNumber> list = dc.Database.SqlQuery<ShopNumber>(query, numerDokumentu ?? string.Empty).ToList();
                    if (list != null && list.Count > 0)
                    {
                        shopNumber = list.FirstOrDefault();
                    }
                }
            }
            catch (Exception)
            {
                shopNumber = new ShopNumber { Id = 0, Number = string.Empty };
            }
            return shopNumber;
        }

        /// <summary>
        /// Runs on the UI thread after the load worker ends. It returns early while the form is
        /// being disposed so that no control is touched after disposal.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed || Disposing)
            {
                return;
            }
            try
            {
                radWaitingBar1.StopWaiting();
                // The grid shows the loaded documents sorted by GUID.
                dGVzam.DataSource = lDocuments.OrderBy(o => o.GUID);

                foreach (GridViewDataColumn column in dGVzam.Columns)
                {
                    // Filtering waits 1000 ms after typing in a column's filter box.
                    column.AutoFilterDelay = 1000;
                }
                // In background mode the form either chains straight into export or closes itself
                // when there is nothing to export. Column auto-sizing happens only in interactive
                // mode.
                if (wTle)
                {
                    przerwij = false;
                    if (lDocuments.Count > 0)
                    {
                        radWaitingBar1.AssociatedControl = panel;
                        radWaitingBar1.StartWaiting();
                        bWexport.ReportProgress(1, "Trwa wczytywanie...");
                        bWexport.RunWorkerAsync();
                    }
                    else
                    {
                        Close();
                    }
                }
                else
                {
                    dGVzam.AutoSizeGridColumns(30, true);
                }
            }
            catch (Exception ex)
            {
                if (evLog != null) evLog.WriteEntry("Wystapił błąd podczas wyświetlania danych. " + ex.Message, EventType.Error);
            }
        }


        /// <summary>
        /// Returns true and clears errMsg when the mail is sent. On failure it returns false, with
        /// errMsg taken from the mail object or set to a fixed text when the SMTP settings are
        /// incomplete.
        /// </summary>
        private bool SendEmail(byte[] attachment, string faktura, decimal sum, string waluta, string email, ref string errMsg)
        {
            // The password, user, sender address and host must all be non-blank and the port must
            // be positive, otherwise no send is attempted.
            if (!string.IsNullOrWhiteSpace(uSMTP.Pwd) && !string.IsNullOrWhiteSpace(uSMTP.User) && !string.IsNullOrWhiteSpace(uSMTP.Mail) && !string.IsNullOrWhiteSpace(uSMTP.Host) && uSMTP.Port > 0)
            {

                email em = new email(uSMTP.Pwd, uSMTP.User, uSMTP.Mail, uSMTP.Host, uSMTP.To, uSMTP.SMTPSSL, uSMTP.SMTPTLS, uSMTP.Port);
                em.Subject = $"Faktura VAT {faktura}";
                em.isHTML = false;

                em.Body = $"Szanowny Kliencie, poniżej znajduje się wysłana automatycznie faktura VAT {faktura} za Pana/Pani zamówienie. Termin realizacji wynosi 5 dni roboczych od momentu zaksięgowania wpłaty na wskazany rachunek bankowy." +
                            $"Płatności do 300 zł wymagają natychmiastowej realizacji. Pozdrawiamy. " +
                            $"{Environment.NewLine}" +
                            $"The amount due is {sum} {waluta}.";
                em.Body += Environment.NewLine;
                em.Body += $"Faktura {faktura} na kwotę: {sum} {waluta}.";

                // The closing greeting and signature are appended only when a signature is
                // configured.
                if (!string.IsNullOrEmpty(uSMTP.Signature))
                {
                    em.Body += Environment.NewLine;
                    em.Body += "Z poważaniem";
                    em.Body += Environment.NewLine;
                    em.Body += uSMTP.Signature;
                }

                // The attachment is always named faktura_sprzedaz.pdf, whatever the invoice
                // number.
                if (!em.Send(email, new email.AttachFile() { FileName = "faktura_sprzedaz.pdf", Content = attachment }))
                {
                    errMsg = em.ErrMsg; return false;
                }
                else
                {
                    errMsg = string.Empty;
                    return true;
                }
            }
            else
            {
                errMsg = "CHECK RYSTRY SMTP";
                return false;
            }
        }

        /// <summary>
        /// Runs on the worker thread and passes the calling BackgroundWorker on to Export.
        /// </summary>
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            Export(sender as BackgroundWorker);
        }
    }
}
