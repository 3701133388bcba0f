// Pieces of the task scheduler window that its other pieces call but that are not in the sources: the command line
// of the chosen job (GetArguments), the PowerShell line shown by "Generuj", the scheduler folder, and the helpers that
// register, enable and clear the option groups and check boxes when a job type is chosen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using bralaVik.Cryptography;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.HarmonogramZadan
{
    public partial class TaskScheduler
    {
        /// <summary>Folder of the Windows Task Scheduler that holds the program's tasks.</summary>
        private const string folderName = "subiekt2sklep";

        // Options that the job-type handlers keep out of clearing but that this window does not show.
        private readonly CheckBox cBUpdateOrdersStatusFromBaseLinker = new CheckBox { Name = "cBUpdateOrdersStatusFromBaseLinker" };
        private readonly CheckBox cBProductsStatisticDays = new CheckBox { Name = "cBProductsStatisticDays" };
        private readonly CheckBox cBFixProductPrices = new CheckBox { Name = "cBFixProductPrices" };
        private readonly CheckBox cB_DownloadReviews = new CheckBox { Name = "cB_DownloadReviews" };
        private readonly CheckBox cB_SendInvoses = new CheckBox { Name = "cB_SendInvoses" };
        private readonly CheckBox cBPacketStateConfigurator = new CheckBox { Name = "cBPacketStateConfigurator" };
        private readonly CheckBox cB_EmailSettlementFix = new CheckBox { Name = "cB_EmailSettlementFix" };

        /// <summary>
        /// Command line of the chosen job, as the program's own command-line reading (Form1) takes it: the settings
        /// (--shop=id), the saved database connection, the job's switch, then the switches of the job's ticked options.
        /// Every part ends with a space.
        /// </summary>
        private string GetArguments()
        {
            var args = new StringBuilder();
            args.AppendFormat("--shop={0} ", SklepId);
            if (cBAddSQLConn.Checked)
            {
                // Without the connection the task, run under another Windows account, would reach that account's
                // defaults and, with no connection switches, open the window instead of running the job.
                var baza = new DbConfigParameters();
                Func<string, string> wartosc = w => cBEncodeSQLConn.Checked ? CryptoDES.Encrypt(w) : w;
                args.AppendFormat("--server={0} --osys={1} ", wartosc(baza.Server), wartosc(baza.DatabaseName));
                if (!baza.IsWindowsAuthentication)
                    args.AppendFormat("--user={0} --pwd={1} ", wartosc(CryptoDES.Decrypt(baza.UserName)), wartosc(CryptoDES.Decrypt(baza.Password)));
                args.AppendFormat("--autoauth={0} ", baza.IsWindowsAuthentication ? "true" : "false");
                Dodaj(args, cBEncodeSQLConn.Checked, "--crypto");
            }
            if (rBProducts.IsChecked)
            {
                Dodaj(args, true, "--stanyBSW");
                Dodaj(args, rBUpdateFast.IsChecked, "-paczkip");
                Dodaj(args, rBUpdateIncremential.IsChecked, "-ppkowkmZ_os");
                Dodaj(args, rBUpdateFull.IsChecked, "--PlatnosciDP");
                Dodaj(args, cBUpdateFullWithoutImage.Checked, "--StanyBSW");
                Dodaj(args, cBHideQuantityZero.Checked, "-UseTransactionBSW");
                Dodaj(args, cBHideNotUpdated.Checked, "-parametryPrzeslacprodukty");
                Dodaj(args, cBAddOnlyNewProducts.Checked, "-doDokumentyPrzeslacklientow");
                Dodaj(args, cBOnlyModified.Checked, "--PlatnosciaZapis");
                Dodaj(args, cBOnlyModifiedByDate.Checked, "--listaBSW");
                if (cBOpcjeAktualizacji.Checked && !string.IsNullOrEmpty(OpcjeAktualizacji))
                    args.AppendFormat("--co_aktualizowac={0} ", OpcjeAktualizacji);
            }
            else if (rBOrders.IsChecked)
            {
                // Order statuses by flags and the Allegro order import are jobs of their own.
                Dodaj(args, true, cBUpdateOrderStatusByFlags.Checked ? "--select1"
                    : cBDownloadOrdersAllegro.Checked || cBDownloadOrdersAllegrByUpdate.Checked ? "--StanyBSWWithOutDebug" : "--zamowienia");
                Dodaj(args, cBUpdateOrders.Checked, "--onlyupdate");
                Dodaj(args, cBOrdersStatus.Checked, "--updateShopStatus");
                Dodaj(args, cBUpdateOrdersOnlyFlag.Checked, "-UseTransactionBSW_Update");
                Dodaj(args, cBUpdateOrdersOnlyPayment.Checked, "-UseTransactionBSW_Payment");
                Dodaj(args, cBUpdateOrdersOnlyPackage.Checked, "-UseTransactionBSW_ManualUpdate");
                Dodaj(args, cBDownloadOrdersWithoutPaymentTransaction.Checked, "-WRParametryNieNieCzytaj");
            }
            else if (rBInvoiceOrReceipt.IsChecked)
            {
                // Receipts alone run the receipt import; otherwise the invoice import.
                Dodaj(args, true, cBDownloadReceipts.Checked && !cBDownloadInvoices.Checked ? "--ProduktyzaMM" : "--onlyflagwork");
            }
            else if (rBSendInvoicesFromSubiekt.IsChecked)
            {
                // Invoices to Allegro are the Allegro documents job.
                Dodaj(args, true, cbSendInvoicesFromSubiektToAllegro.Checked ? "--sendDocuments" : "-faktury");
                Dodaj(args, cbSendInvoicesFromSubiektOnlyInvoice.Checked, "--onlyInvoice");
                Dodaj(args, cbSendInvoicesFromSubiektOnlyReceipt.Checked, "--onlyReceipt");
                Dodaj(args, cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked, "--onlyinvoiceemail");
                Dodaj(args, cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked, "--onlyreceiptemail");
            }
            else if (rBProductParameters.IsChecked)
                Dodaj(args, true, "-cache");
            else if (rBBackupDatabase.IsChecked)
                Dodaj(args, true, "--documentsallegro");
            else if (rBAllegro.IsChecked)
            {
                // Pairing is a job of its own; the offer update's other modes have no switch (README).
                Dodaj(args, true, cbAllegroParowanie.Checked ? "-onlyUpdateStatus" : "-adowaniezdjedocache");
                Dodaj(args, cbAllegroTylkoRoznica.Checked, "--ProduktyzaOstatnie");
            }
            else if (rBSendWarehousesQuantity.IsChecked)
            {
                Dodaj(args, true, "-subMag");
                Dodaj(args, cBSendWarehousesQuantityOnlyModified.Checked, "--listaBSW");
            }
            else if (rBProductsImport.IsChecked)
            {
                Dodaj(args, true, "--produkty_rzniica");
                // The import knows the parts of the choice by its own tokens, given as one argument; attributes have none (README).
                var tokeny = new Dictionary<string, string> { { "NAZW", "Name" }, { "OPIS", "Description" }, { "CEN", "Price" } };
                if (cBCoAktualizowacImport.SelectedItem != null)
                    args.AppendFormat("--co_aktualizowac={0} ", string.Join(",", tokeny.Where(t => cBCoAktualizowacImport.SelectedItem.ToString().Contains(t.Key)).Select(t => t.Value)));
            }
            else if (rBCustomers.IsChecked)
                Dodaj(args, true, cBKlientEksport.Checked && !cBKlientImport.Checked ? "--slowniklengths" : "--BSWAddToQueue");
            else if (rBMarketplaceConfiguration.IsChecked)
            {
                // The marketplaces' orders (the default), invoices or waybills.
                Dodaj(args, true, "--allmarket");
                Dodaj(args, true, cbMarketPlaceSendInvoicesFromSubiekt.Checked ? "-faktury" : cBMarketPlaceSendParcelsFromSubiekt.Checked ? "-lista1" : "--zamowienia");
            }
            else if (rbSendParcels.IsChecked)
                Dodaj(args, true, cBSendParcelsToAllegro.Checked && !cBSendParcelsToShop.Checked ? "--allegroparowanie" : "-lista1");
            return args.ToString();
        }

        private static void Dodaj(StringBuilder args, bool warunek, string przelacznik)
        {
            if (warunek)
                args.Append(przelacznik).Append(' ');
        }

        /// <summary>PowerShell line that starts the program with the given arguments.</summary>
        private static string BuildPowerShellCommand(string exePath, string arguments)
        {
            return string.Format("& \"{0}\" {1}", exePath, arguments).TrimEnd();
        }

        /// <summary>Registers the option groups that a job-type choice enables or disables.</summary>
        private void AddGroupBoxes()
        {
            xGroupBoxList.AddRange(new[]
            {
                gBProductsConfiguration, gBProductsModified, gBUpdateMethods, gBOrdersConfig, gBOrdersAllegro, gBUpdateOrders,
                gBOrderFlags, gBOrderStatuses, gBInvoiceOrReceipt, gBSendInvoicesFromSubiekt, gBProductParameters,
                gBBackupDatabase, gBAllegro, gBSendWarehousesQuantity, gBProductsImportConfiguration, gBCustomers,
                gbMarketPlaceConfiguration, gBSendParcels
            });
        }

        /// <summary>Registers the option check boxes of those groups, which a job-type choice clears.</summary>
        private void AddControls()
        {
            foreach (RadGroupBox grupa in xGroupBoxList)
                xControlList.AddRange(grupa.Controls.OfType<CheckBox>());
        }

        /// <summary>Until a job type is chosen no option group can be used.</summary>
        private void DeactivateGroupBoxes()
        {
            SetGroupBoxProperties(xGroupBoxList, false);
        }

        private void SetGroupBoxProperties(List<RadGroupBox> grupy, bool wlaczone)
        {
            foreach (RadGroupBox grupa in grupy)
                grupa.Enabled = wlaczone;
        }

        /// <summary>Clears the given option check boxes, so options of another job type are not carried over.</summary>
        private void SetCheckboxProperties(List<Control> kontrolki)
        {
            foreach (CheckBox pole in kontrolki.OfType<CheckBox>())
                pole.Checked = false;
        }
    }
}
