// Pieces of sklep_ustawienia that its other pieces call but that are not in the sources: the Zapisz* steps that copy
// the form back into the settings (the reverse of the Zaladuj* steps), the web API status column set-up and availability
// check, the delivery-map and status helpers, and the column names two grids are read by.
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia
    {
        /// <summary>Column names of the one-time customers grid (rGVJednorazowy), bound to jednorazowy rows.</summary>
        private static class mGCol
        {
            public const string Id = "jedno_Id";
            public const string Name = "jedno_Name";
        }

        /// <summary>Column names of the events grid (rGVEvents), bound to status_msg rows.</summary>
        private static class tGCol
        {
            public const string Id = "msgs_Id";
            public const string StatusId = "msgs_Status";
        }

        /// <summary>
        /// Copies the Subiekt-side options of the form into uProdukty: the reverse of ZaladujSubiekt for the options that
        /// Zapisz and the other Zapisz steps do not already copy.
        /// </summary>
        private void ZapiszSubiekt()
        {
            uProdukty.BSWBlockToCount = (int)nUDBSWBlockToCount.Value;
            uProdukty.BSWUpdateToMinQueue = (int)nUDBSWUpdateQueue.Value;
            uProdukty.MaxSendAttemptstoKsef = (int)nUDMaxSendAttempsToKsef.Value;
            uProdukty.FlagsBeforeDays = (int)nUDFlagsBeforeDays.Value;
            uProdukty.DefaultProductGroup = cbDefaultProductGroup.SelectedValue == null ? 0 : Convert.ToInt32(cbDefaultProductGroup.SelectedValue);
            uProdukty.VirtualHit = chkVirtualHit.Checked;
            uProdukty.GetProductNameFromHTMLTitle = chkGetProductNameFromHTMLTitle.Checked;
            uProdukty.ChangeOrdersDataToEnglishChars = chkChangeOrdersDataToEnglishChars.Checked;
            uProdukty.DownloadAllPackage = chkDownloadAllPackage.Checked;
            uProdukty.NoInfiniteRequest = chkNoInfiniteRequest.Checked;
            uProdukty.DebugBSW = chkBSWDebug.Checked;
            uProdukty.ZamUpdateBSW = chkBSWUpdateOrder.Checked;
            uProdukty.BSWBlockOrder = chkBSWBlockOrder.Checked;
            uProdukty.BSWBlockReceipt = chkBSWBlockReceipt.Checked;
            uProdukty.BSWBlockState = chkBSWBlockState.Checked;
            uProdukty.BSWUpdateQueue = chkBSWUpdateQueue.Checked;
            uProdukty.BSWBlockInvoice = chkBSWBlokInvoice.Checked;
            uProdukty.BSWBlockOrderState = chkBSWBlockOrderState.Checked;
            uProdukty.CzyStanWieleBaz = chkStanWieleBaz.Checked;
            uProdukty.CzyOrdersWieleBaz = chkWieleBazOrders.Checked;
            uProdukty.CzyMasterWieleBaz = chkWieleBazMaster.Checked;
            uProdukty.SubMiejsce = txtMiejsce.Text;
            uProdukty.SubPrefix = chkPrefix.Checked;
            uProdukty.EnableUnit = chkEnableUnit.Checked;
            uProdukty.tylkoKategorie = chkTylkoKategorie.Checked;
            uProdukty.dodajPW = chkPW.Checked;
            uProdukty.NowyAlgorytmProdukty = chkNowyAlgorytmProdukty.Checked;
            uProdukty.ProduktJakoUsluga = chkProduktUsluga.Checked;
            uProdukty.ProduktEAN = chkProduktEAN.Checked;
            uProdukty.ProduktEANFallbackSymbol = chkProduktEANFallbackSymbol.Checked;
            uProdukty.tylkoWage = chkTylkoWage.Checked;
            uProdukty.tylkoNazwa = chkTylkoNazwa.Checked;
            uProdukty.tylkoCena = chkDodajTylkoCene.Checked;
            uProdukty.tylkoZdjecia = chkTylkoObrazki.Checked;
            uProdukty.tylkoOpis = chkTylkoOpis.Checked;
            uProdukty.tylkoOpisSkrocony = chkTylkoOpisSkrocony.Checked;
            uProdukty.tylkoEAN = chkTylkoEAN.Checked;
            uProdukty.tylkoURL = chkTylkoURL.Checked;
            uProdukty.tylkoLokalizacja = chkTylkoLokalizacja.Checked;
            uProdukty.tylkoIdProduktu = chkTylkoIdProduktu.Checked;
            uProdukty.tylkoNumerAukcji = chkTylkoNumerAukcji.Checked;
            uProdukty.SymbolToId = chkSymbolToId.Checked;
            uProdukty.SubPrefixNazwa = txtPrefiks.Text;
            uProdukty.WykluczeniaSkladnikow = txtWykluczeniaSkladnikow.Text;
            uProdukty.SelectedOrderSource = txtSelectedOrderSource.Text;
            uProdukty.PrefixProdukt = txtPrefixProdukt.Text;
            uProdukty.SymbolKosztowDostawy = txtSymbolKosztowDstaw.Text;
            uProdukty.PustyNipDetal = chkPustyNipDetal.Checked;
            uProdukty.NieZaznaczajJakoDetalJesliNIPPusty = chkNieZaznaczajJakoDetalJesliNIPPusty.Checked;
            uProdukty.BezStatusu = chkBezStatusu.Checked;
            uProdukty.ForeignKey_Enable = chkEnableForeignKey.Checked;
            uProdukty.StatusMagazyn = chkStatusMagazyn.Checked;
            uProdukty.InvoiceChangeField2 = chkInvoiceChangeField2.Checked;
            uProdukty.InvoiceAllInvoice = chkAllInvoice.Checked;
            uProdukty.InvoiceInERPOrder = chkInvoicInERPOrder.Checked;
            uProdukty.InvoiceSendMail = chkInvoiceSendEmail.Checked;
            uProdukty.InvoiceWithOutDiffrent = chkInvoiceWithOutDiffrent.Checked;
            uProdukty.InvoiceOrderCategory = chkInvoiceOrderCategory.Checked;
            uProdukty.InvoiceNoPrinterReceipt = ckkInvoiceNoPrinterReceipt.Checked;
            uProdukty.ReceiptOnlyPaid = chkReceiptOnlyPaid.Checked;
            uProdukty.InvoiceOnlyPaid = chkInvoiceOnlyPaid.Checked;
            uProdukty.ReceiptOnlyOrderExist = chkReceiptOnlyOrderExist.Checked;
            uProdukty.ReceiptChangeField2 = chkReceiptChangeField2.Checked;
            uProdukty.ReceiptWithOutDiffrent = chkReceiptWithOutDiffrent.Checked;
            uProdukty.ReceiptsfromOrders = chkReceiptsfromOrders.Checked;
            uProdukty.ReceiptCurrencyFromOrder = chkReceiptCurrencyFromOrder.Checked;
            uProdukty.ReceiptInERPOrder = chkReceiptInERPOrder.Checked;
            uProdukty.InvoiceOnlyOrderExist = chkInvoiceOnlyOrderExist.Checked;
            uProdukty.IsSendShopInvoice = chkIsSendShopInvoice.Checked;
            uProdukty.IsSendShopReceipt = chkIsSendShopReceipt.Checked;
            uProdukty.InvoiceSendState = chkInvoiceSendState.Checked;
            uProdukty.DownloadInvoicesFromOrders = chkDownloadInvoicesFromOrders.Checked;
            uProdukty.InvoiceOnlyFile = chkInvoiceOnlyFile.Checked;
            uProdukty.InvoiceWithCorrecting = chkInvoiceWithCorrecting.Checked;
            uProdukty.InvoiceMargin = chkInvoiceMargin.Checked;
            uProdukty.SendToKsef = chkSendToKsef.Checked;
            uProdukty.RetailInvoice = chkRetailInvoice.Checked;
            uProdukty.FlagazProduktu = chkFlagazProduktu.Checked;
            uProdukty.DoNotChangeFlagIfItIsSet = chkDoNotChangeFlagIfItIsSet.Checked;
            uProdukty.DoNotChangeFlagOrdersCompletely = chkDoNotChangeFlagOrdersCompletely.Checked;
            uProdukty.ZamienWariantyJakoProduktyProste = chkZamienWariantyJakoProste.Checked;
            uProdukty.ReplaceItemToSet = chkReplaceItemToSet.Checked;
            uProdukty.AddOnlyModel = chkTylkoModel.Checked;
            uProdukty.PobierzWszystkieProduktyPrzedAktualizacja = chkPobierzProduktyPodczasAktualizacjiDoSklepu.Checked;
        }

        /// <summary>The multi-shop options: the reverse of ZaladujSklep.</summary>
        private void ZapiszSklep()
        {
            uProdukty.SklepCecha = txtSklepCecha.Text;
            uProdukty.SklepObsluga = chkWieleSklepow.Checked;
        }

        /// <summary>The mail server options: the reverse of ZaladujSMTP. A port that is not a number is stored as 0.</summary>
        private void ZapiszSMTP()
        {
            uSMTP.Host = txtHost.Text;
            uSMTP.User = txtUser.Text;
            uSMTP.Pwd = txtPwd.Text;
            uSMTP.Mail = txtMail.Text;
            uSMTP.To = txtTo.Text;
            uSMTP.Signature = txtSignature.Text;
            int port;
            uSMTP.Port = int.TryParse(txtPort.Text, out port) ? port : 0;
            uSMTP.Handlowiec = chkHandlowiec.Checked;
            uSMTP.SMTPSSL = chkSMTPSSL.Checked;
            uSMTP.SMTPTLS = chkSMTPTLS.Checked;
            uSMTP.InnyPriorytetWysylkiEmail = chkSMTPInnyPriorWysylkiEmail.Checked;
        }

        /// <summary>The ERP custom fields chosen for the four product fields; no selection stores an empty name.</summary>
        private void ZapiszPolaWlasne()
        {
            uProdukty.PwPole1 = CBpwPole1.SelectedValue == null ? string.Empty : CBpwPole1.SelectedValue.ToString();
            uProdukty.PwPole2 = CBpwPole2.SelectedValue == null ? string.Empty : CBpwPole2.SelectedValue.ToString();
            uProdukty.PwPole3 = CBpwPole3.SelectedValue == null ? string.Empty : CBpwPole3.SelectedValue.ToString();
            uProdukty.PwPole4 = CBpwPole4.SelectedValue == null ? string.Empty : CBpwPole4.SelectedValue.ToString();
        }

        /// <summary>
        /// The ids of a status list's checked items, as a_konfiguracja saves its download statuses: an item without a
        /// value is left out, a value that does not parse is saved as 0.
        /// </summary>
        private static List<int> ZaznaczoneStatusy(RadCheckedDropDownList lista)
        {
            var status = new List<int>();
            foreach (var item in lista.CheckedItems)
            {
                int s = 0;
                if (item.Value != null)
                {
                    int.TryParse(item.Value.ToString(), out s);
                    status.Add(s);
                }
            }
            return status;
        }

        /// <summary>The id of a single status choice; none chosen, or one that does not parse, is saved as 0.</summary>
        private static int WybranyStatus(RadDropDownList lista)
        {
            int s = 0;
            if (lista.SelectedValue != null)
                int.TryParse(lista.SelectedValue.ToString(), out s);
            return s;
        }

        /// <summary>
        /// Adds the service status and memory columns that rGVWebAPI_CellFormatting draws to the web API grid, once per window.
        /// </summary>
        private void EnsureStatusUi()
        {
            if (_statusUiInitialized) return;
            if (rGVWebAPI.Columns["cieServisu"] == null)
                rGVWebAPI.Columns.Add(new GridViewTextBoxColumn("cieServisu") { Name = "cieServisu", HeaderText = "Usługa", ReadOnly = true });
            if (rGVWebAPI.Columns["pamiec"] == null)
                rGVWebAPI.Columns.Add(new GridViewTextBoxColumn("pamiec") { Name = "pamiec", HeaderText = "Pamięć", ReadOnly = true });
            rGVWebAPI.CellFormatting += rGVWebAPI_CellFormatting;
            _statusUiInitialized = true;
        }

        /// <summary>
        /// Asks each web API's address whether it answers. A web API whose service status is not known from the local
        /// service list gets "Uruchomiony" when its address answers and "Zatrzymany" when it does not; the grid is then
        /// redrawn on the window's thread.
        /// </summary>
        private async Task CheckWebsiteAvailabilityAsync()
        {
            var wyniki = new Dictionary<int, string>();
            foreach (WebAPI api in lAPIs.ToList())
            {
                if (string.IsNullOrWhiteSpace(api.web_URL)) continue;
                bool odpowiada;
                try
                {
                    var zapytanie = (HttpWebRequest)WebRequest.Create(api.web_URL);
                    zapytanie.Timeout = 5000;
                    using (var odpowiedz = (HttpWebResponse)await zapytanie.GetResponseAsync())
                        odpowiada = true;
                }
                catch (WebException ex)
                {
                    // An HTTP error status still means the site answered.
                    odpowiada = ex.Response != null;
                }
                catch (Exception)
                {
                    odpowiada = false;
                }
                wyniki[api.web_Id] = odpowiada ? "Uruchomiony" : "Zatrzymany";
            }
            if (!IsHandleCreated || IsDisposed) return;
            try
            {
                BeginInvoke(new Action(() =>
                {
                    foreach (var w in wyniki)
                        if (!_serviceStatusCache.ContainsKey(w.Key)) _serviceStatusCache[w.Key] = w.Value;
                    rGVWebAPI.MasterTemplate.Refresh();
                }));
            }
            catch (InvalidOperationException) { /* window closed meanwhile */ }
        }

        /// <summary>A delivery map belongs to the marketplace this window was opened for.</summary>
        private bool CzyMapaMarketplace(DeliveryMap mapa)
        {
            return mapa.dm_MarketPlaceId == MarketPlaceId;
        }

        /// <summary>
        /// Copies the VAT map row into the settings of another shop: every field of the row, the country included,
        /// goes to a new record of shop sklepId.
        /// </summary>
        private void DannePodstawowe(GridViewRowInfo wiersz, int sklepId)
        {
            try
            {
                using (var db = new ralrotro(ConnStrEmo))
                {
                    var mapa = new tax_map
                    {
                        tax_Sklep = sklepId,
                        tax_VatId = wiersz.Cells["tax_VatId"].Value?.ToString() ?? string.Empty,
                        tax_NewVatId = wiersz.Cells["tax_NewVatId"].Value?.ToString() ?? string.Empty,
                        tax_Kraj = wiersz.Cells["tax_Kraj"].Value == null ? 0 : Convert.ToInt32(wiersz.Cells["tax_Kraj"].Value),
                        tax_IsCompany = wiersz.Cells["tax_IsCompany"].Value != null && (bool)wiersz.Cells["tax_IsCompany"].Value,
                        tax_TypeTransaction = wiersz.Cells["tax_TypeTransaction"].Value?.ToString() ?? string.Empty,
                        tax_Category = wiersz.Cells["tax_Category"].Value == null ? (int?)null : Convert.ToInt32(wiersz.Cells["tax_Category"].Value),
                        tax_CodeTransaction = wiersz.Cells["tax_CodeTransaction"].Value == null ? (int?)null : Convert.ToInt32(wiersz.Cells["tax_CodeTransaction"].Value),
                        tax_NegativeVerified = wiersz.Cells["tax_NegativeVerified"].Value != null && (bool)wiersz.Cells["tax_NegativeVerified"].Value
                    };
                    db.tax_maps.Add(mapa);
                    db.SaveChanges();
                }
                MessageBox.Show(this, "Skopiowano rekord mapy VAT.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                if (evLog != null) evLog.WriteEntry("DannePodstawowe: " + ex.Message, EventLogEntryType.Error);
                MessageBox.Show(this, ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Reloads the status map of this shop from the database into its grid.</summary>
        private void wczytajKodowaniaStatusow()
        {
            using (var db = new ralrotro(ConnStrEmo))
            {
                lStatusy = db.statusy.Where(x => x.st_Sklep == IdUstawienia).OrderBy(x => x.st_Nazwa).ToList();
            }
            radGVMapaStatusow.DataSource = lStatusy.ToList();
        }
    }
}
