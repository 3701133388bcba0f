/*
 * Opens the shop's working windows as MDI children of Form1 and decides whether the invoice and
 * order windows may open at all. OtwarcieFaktur and OtwarcieFormatkiZamowien check licence, web
 * connection and warehouse settings, then configure the child window from the form's settings
 * objects (uProdukty, uWebserwis, uSMTP and others) and from parametryLiniiPolecen. A hover timer
 * on the Orders, Invoices and Receipts menu items asks for order numbers, writes them into
 * parametryLiniiPolecen for one call of the matching open method, then puts the previous values
 * back. The remaining handlers open the licence, webservice, backup, restore, compaction, version
 * and help windows; the main licence window and the restore window reload settings when they
 * close.
 */
using bralaVik.Rejestry;
using bralaVik.Rejestry.Helpers;
using emoToolKit;
using emoToolKit.Eksport.Interface;
using emoToolKit.ERP;
using emoToolKit.formatki;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using subiekt2sklep.Formatki.Sklep;
using Telerik.WinControls.UI;
using subiekt2sklep.model;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Opens the invoice window only when the main licence, the module 20 licence, the
        /// webservice permission, the web connection, the invoice warehouse and the invoice price
        /// kind are all valid; otherwise it shows one explanatory message.
        /// </summary>
        private void OtwarcieFaktur()
        {
            // With invoices enabled but not created together with the ERP order, this stops before
            // any licence or connection check runs.
            if (uProdukty.AddInvoice && !uProdukty.InvoiceInERPOrder)
            {
                MessageBox.Show("Zobacz ustawienia ERP -> Produkty -> Zamówienia -> Dokumenty sprzedaży -> Zaznacz 'Dodawaj razem z zamówieniem'", "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Webserwis
            bool wsFlaga = uLicencja.Webserwis == uLicencjaModule<bralaVik.Rejestry.Helpers.Licencja>().Webserwis ? true : false;
            bool wsOnline = checkWebConnection();

            // Licencja
            bool lsFlaga = IsLicense == true;
            // Module 20 is the same Soft_ID used by the invoice/receipt licence window below, read from the
            // module registry that window saves to.
            ResultLicense resultLicense = SprawdzLicencjeModule(LicencjaModule, 20);

            // Id magazynu i Rodzaju ceny
            int invoiceWarehouse = uProdukty.InvoiceWarehouse;
            int invoicePriceId = uProdukty.InvoicePriceId;

            // All six conditions must hold, and warehouse and price ids must be strictly positive.
            // The non-short-circuit & costs nothing extra because every operand is already
            // computed.
            if (lsFlaga & resultLicense.IsLicense & wsFlaga & wsOnline & invoiceWarehouse > 0 & invoicePriceId > 0)
            {
                int IdProgramu = GetProgram();
                string NexoProgram = string.Empty;
                // Only program id 7 gets a prepared Nexo version string; for any other program
                // WersjaNexo stays empty.
                if (IdProgramu == 7)
                {

                    NexoProgram = PrzygotujProgramPodWersjeNexo(evLog());
                }


                var frm = new sklep_invoice(GetConnStr(), GetConnStr(ralrotroBD));
                frm.IsCheckFileBWS = this.IsCheckFileBWS;
                frm.IdUstawienia = SklepId;
                frm.uSMTP = this.uSMTP;
                frm.WersjaNexo = NexoProgram;
                frm.uProdukty = this.uProdukty;
                frm.uWebserwis = uWebserwis;
                frm.uFTP = this.uFTP;
                frm.IdProgramu = GetProgram();
                frm.MdiParent = this;
                frm.evLog = evLog();
                frm.CurrentStates = parametryLiniiPolecen.CurrentStates;
                frm.Days = parametryLiniiPolecen.Days;
                // Order selection follows a fixed precedence. A single command-line OneOrderID
                // goes first and is passed as a one-item OneOrderIDs list, without copying the
                // OneOrder flag. An id list comes next, then order numbers. If none is set, the
                // window receives no order filter.
                if (parametryLiniiPolecen.OneOrder && parametryLiniiPolecen.OneOrderID != null)
                {
                    frm.OneOrderIDs = new List<int>() { parametryLiniiPolecen.OneOrderID.Value };
                }
                else if (parametryLiniiPolecen.OneOrderIDs.Count > 0)
                {
                    frm.OneOrder = parametryLiniiPolecen.OneOrder;
                    frm.OneOrderIDs = parametryLiniiPolecen.OneOrderIDs;
                }
                else if (parametryLiniiPolecen.Numbers.Count > 0)
                {
                    frm.OrderNumbers = parametryLiniiPolecen.Numbers;
                }
                frm.Show();
            }
            else
            {
                // Only the first failing check is reported, in this order. A false IsLicense with
                // everything else valid reaches the final licence message.
                if (!wsOnline)
                {
                    MessageBox.Show("Brak połączenia do internetu, sklep nie został wygenerowany.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (invoiceWarehouse == 0)
                {
                    MessageBox.Show("Brak głównego magazynu. Ustawienia -> Ustawienia ogólne / Zamówienia i dokumenty sprzedaży.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (invoicePriceId == 0)
                {
                    MessageBox.Show("Brak rodzaju ceny. Ustawienia -> Ustawienia ogólne / Zamówienia i dokumenty sprzedaży.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (!resultLicense.IsLicense)
                {
                    MessageBox.Show("Licencja nieważna lub wygasła.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (!wsFlaga)
                {
                    MessageBox.Show("Brak uprawnień do Webserwisu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("Licencja nieważna lub wygasła.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }

        /// <summary>
        /// Returns false when any delivery of the current shop (SklepId) has a non-empty SKU while
        /// both its TAX value and TAX type are missing. A database error also returns false, so it
        /// blocks the order window with the same VAT message.
        /// </summary>
        private bool CheckDostawaVAT()
        {

            bool flaga = true;
            try
            {
                using (var dbs = new ralrotro(GetConnStr(ralrotroBD)))
                {
                    // The count runs as one query in the database through the ralrotro context,
                    // which the using block disposes.
                    var t = dbs.Deliveries.Where(m => m.delivery_Setting == Form1.SklepId && m.delivery_SKU != null && m.delivery_SKU != string.Empty && (m.delivery_TAX == null || m.delivery_TAX == string.Empty) && (m.delivery_TAXType == null)).Count();
                    if(t>0)
                        flaga = false;
                }
            }
            catch (Exception)
            {
                flaga = false;
            }

            return flaga;
        }    
       
        /// <summary>
        /// Opens the running-instances window for the current settings id.
        /// </summary>
        private void uruchomioneInstancjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new fProcesses_cs() { IdUstawienia = SklepId, evLog = this.evLog() };
            frm.MdiParent = this;
            frm.Show();
        }

        private void zamówieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtwarcieFormatkiZamowien();
        }

        /// <summary>
        /// Opens the order window. It requires IsLicense, a web connection, SubMagazyn above zero
        /// and a passing CheckDostawaVAT; unlike invoices, no module licence is checked.
        /// </summary>
        private void OtwarcieFormatkiZamowien()
        {
            // Webserwis
            bool wsOnline = checkWebConnection();

            // Id magazynu i Rodzaju ceny
            int submagazyn = uProdukty.SubMagazyn;

            if (IsLicense & wsOnline & submagazyn > 0)
            {

                if (CheckDostawaVAT())
                {
                    int IdProgramu = GetProgram();
                    string NexoProgram = string.Empty;
                    if (IdProgramu == 7)
                    {
                        NexoProgram = PrzygotujProgramPodWersjeNexo(evLog());
                    }

                    var frm = new subiekt2sklep.Formatki.sklep_zam(GetConnStr(), GetConnStr(ralrotroBD), uLicencja.User, uLicencja.Pwd);
                    frm.IdUstawienia = SklepId;

                    frm.IsCheckFileBWS = this.IsCheckFileBWS;
                    frm.EnableModule2sklep = Is2sklep(uLicencja.Webserwis);
                    frm.EnableB2B = IsB2B(uLicencja.Webserwis);
                    frm.uSMTP = this.uSMTP;
                    frm.uSMS = this.uSMS;
                    frm.WersjaNexo = NexoProgram;
                    frm.uProdukty = this.uProdukty;
                    frm.uWebserwis = uWebserwis;
                    frm.uAllegro = uAllegro;
                    frm.IdProgramu = GetProgram();
                    frm.UnlockBSW = parametryLiniiPolecen.UnlockBSW;
                    frm.ZamUpdate = uProdukty.ZamUpdate;
                    // The order age limit comes from settings unless the command line gives Days.
                    // Example: ZamowieniaZPrzed = 14 with no Days gives a date 14 days back and
                    // leaves frm.Days unset. Days = 3 gives now minus 3 days and sets frm.Days =
                    // 3.
                    int value = uProdukty.ZamowieniaZPrzed;
                    if (parametryLiniiPolecen.Days > 0)
                    {
                        value = parametryLiniiPolecen.Days;
                        frm.Days = value;
                    }
                    int dni = -1 * value;
                    DateTime ZamDate = DateTime.Now.AddDays(dni);
                    // Same precedence as for invoices, but a single id goes to OneOrderID together
                    // with the OneOrder flag.
                    if (parametryLiniiPolecen.OneOrder && parametryLiniiPolecen.OneOrderID != null)
                    {
                        frm.OneOrder = parametryLiniiPolecen.OneOrder;
                        frm.OneOrderID = parametryLiniiPolecen.OneOrderID;
                    }
                    else if (parametryLiniiPolecen.OneOrderIDs.Count > 0)
                    {
                        frm.OneOrder = parametryLiniiPolecen.OneOrder;
                        frm.OneOrderIDs = parametryLiniiPolecen.OneOrderIDs;
                    }
                    else if (parametryLiniiPolecen.Numbers.Count > 0)
                    {
                        frm.OrderNumbers = parametryLiniiPolecen.Numbers;
                    }
                    // The cut-off date is assigned in every case, including when a single order or
                    // explicit numbers are requested.
                    frm.ZamUpdateData = ZamDate;
                    frm.MdiParent = this;
                    frm.evLog = evLog();
                    frm.UpdateOrderOnlyFlag = parametryLiniiPolecen.UpdateOrderOnlyFlag;
                    frm.UpdateOrderOnlyPayment = parametryLiniiPolecen.UpdateOrderOnlyPayment;
                    frm.UpdateOrderOnlyPackage = parametryLiniiPolecen.UpdateOrderOnlyPackage;
                    frm.WithOutPaymentTransaction = parametryLiniiPolecen.WithOutPaymentTransaction;
                    frm.UpdateOrderShopStatus = parametryLiniiPolecen.UpdateOrderShopStatus;
                    frm.CurrentStates = parametryLiniiPolecen.CurrentStates;
                    frm.Show();


                }
                else
                {
                    MessageBox.Show("Zostaw puste pole Sku w Dostawie ze stawką VAT NP.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                // Messages are checked in this order, so a missing connection hides a missing
                // warehouse or licence.
                if (!wsOnline)
                {
                    MessageBox.Show("Brak połączenia do internetu. \nZamówienia nie zostały pobrane.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (submagazyn == 0)
                {
                    MessageBox.Show("Brak magazynu. \nZamówienia nie zostały pobrane.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("Licencja nieważna lub wygasła. \nZamówienia nie zostały pobrane.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        #region Hover Timer

        /// <summary>
        /// Records which document the hover should open and restarts the timer. Clearing
        /// hoverModeTriggered lets each new entry prompt once.
        /// </summary>
        private void zamówieniaToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            this._openDocument = OpenDocument.Orders;
            this.hoverItem = (sender as ToolStripMenuItem);
            this.hoverModeTriggered = false;
            this.hoverTimer.Start();
        }

        /// <summary>
        /// Leaving before the timer fires stops it, so passing over the item opens no prompt.
        /// </summary>
        private void zamówieniaToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            this.hoverTimer.Stop();
        }

        /// <summary>
        /// Same arming as for orders, with Invoices as the target.
        /// </summary>
        private void tStMIInvoice_MouseEnter(object sender, EventArgs e)
        {
            this._openDocument = OpenDocument.Invoices;
            this.hoverItem = (sender as ToolStripMenuItem);
            this.hoverModeTriggered = false;
            this.hoverTimer.Start();
        }

        private void tStMIInvoice_MouseLeave(object sender, EventArgs e)
        {
            this.hoverTimer.Stop();
        }

        /// <summary>
        /// Same arming as for orders, with Receipts as the target.
        /// </summary>
        private void tStMIReceipts_MouseEnter(object sender, EventArgs e)
        {
            this._openDocument = OpenDocument.Receipts;
            this.hoverItem = (sender as ToolStripMenuItem);
            this.hoverModeTriggered = false;
            this.hoverTimer.Start();
        }

        private void tStMIReceipts_MouseLeave(object sender, EventArgs e)
        {
            this.hoverTimer.Stop();
        }

        /// <summary>
        /// Stopping the timer first makes each hover fire at most once. hoverModeTriggered blocks a
        /// second prompt until the pointer enters an item again.
        /// </summary>
        private void HoverTimer_Tick(object sender, EventArgs e)
        {
            this.hoverTimer.Stop();
            if (this.hoverItem != null && this.hoverModeTriggered != true)
            {
                this.hoverModeTriggered = true;

                // Empty or whitespace-only input ends here and opens nothing.
                var value = InputBox.Show("Wprowadź numer lub numery zamówienia", "Zamówienia");
                if (!string.IsNullOrWhiteSpace(value))
                {
                    List<string> list = new List<string>();
                    // Split keeps empty pieces and surrounding spaces: "12,,15" gives three
                    // entries, " 15" keeps its space. Split always returns at least one element,
                    // so the Count check below passes for any non-blank input.
                    foreach (string numer in value.Split(new char[] { ',', ';' }))
                    {
                        list.Add(numer);
                    }

                    if (list.Count > 0)
                    {
                        // Saves the current parameters so the override lasts only for the single
                        // open call below. Restoring works because the override assigns new list
                        // objects rather than changing these saved lists.
                        bool OneOrder = parametryLiniiPolecen.OneOrder;
                        int? OneOrderID = parametryLiniiPolecen.OneOrderID;
                        List<int> OneOrderIDs = parametryLiniiPolecen.OneOrderIDs;
                        List<string> Numbers = parametryLiniiPolecen.Numbers;

                        // Google-type webservices take the raw strings as order numbers,
                        // untrimmed; both branches store the same entries.
                        bool typGoogle = emoToolKit.ERP.baza.Webserwis.typyGoogle.Contains(uWebserwis.typWebserwisu) ? true : false;
                        if (typGoogle)
                        {
                            if (list.Count == 1)
                            {
                                parametryLiniiPolecen.Numbers = new List<string> { list[0] };
                            }
                            else
                            {
                                parametryLiniiPolecen.Numbers = list;
                            }
                        }
                        else
                        {
                            // Other webservices treat entries as order ids and clear Numbers.
                            // int.TryParse accepts surrounding whitespace; non-numeric and
                            // non-positive entries are dropped. Example: "12; x;0" gives [12]. If
                            // nothing parses, both lists are empty and the window opens
                            // unfiltered. OneOrder and OneOrderID are not overridden, so a
                            // command-line single id still takes precedence.
                            if (list.Count == 1)
                            {
                                parametryLiniiPolecen.Numbers = new List<string>();
                                parametryLiniiPolecen.OneOrderIDs = list
                                    .Select(p => int.TryParse(p, out int id) ? id : 0)
                                    .Where(p => p > 0).ToList();
                            }
                            else if (list.Count > 1)
                            {
                                parametryLiniiPolecen.Numbers = new List<string>();
                                parametryLiniiPolecen.OneOrderIDs = list
                                    .Select(p => int.TryParse(p, out int id) ? id : 0)
                                    .Where(p => p > 0).ToList();
                            }
                        }
                        // Runs the open method for the item that armed the timer; each of them
                        // reads parametryLiniiPolecen while building its window.
                        switch (_openDocument)
                        {
                            case OpenDocument.Orders:
                                {
                                    OtwarcieFormatkiZamowien();
                                    break;
                                }
                            case OpenDocument.Receipts:
                                {
                                    OtwarcieParagonow();
                                    break;
                                }
                            case OpenDocument.Invoices:
                                {
                                    OtwarcieFaktur();
                                    break;
                                }
                            default:
                                return;
                        }

                        // Puts back the values saved before the override, so later menu clicks see
                        // the original command-line parameters.
                        parametryLiniiPolecen.OneOrder = OneOrder;
                        parametryLiniiPolecen.OneOrderID = OneOrderID;
                        parametryLiniiPolecen.OneOrderIDs = OneOrderIDs;
                        parametryLiniiPolecen.Numbers = Numbers;
                    }
                }
            }
        }

        #endregion Hover Timer

        /// <summary>
        /// Opens the images window with the image settings uObrazki and the current settings id.
        /// </summary>
        private void zdjęciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new Formatki.sklep_img(GetConnStr(), uObrazki) { IdUstawiania = SklepId, IdProgramu = GetProgram() };
            frm.MdiParent = this;
            frm.evLog = evLog();
            frm.Show();
        }

        private void pomocToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "subiekt2s.chm");
        }

        /// <summary>
        /// Licence window for Soft_ID 2, using the main licence. The window is modeless, so the
        /// close handler is attached before the user can close it.
        /// </summary>
        private void licencjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new emoToolKit.formatki.firma_licencja(GetConnStr(ralrotroBD))
            {
                MdiParent = this,
                HelpSubiekt = true,
                Soft_ID = 2,
                uLicencja = uLicencja,
                uWebserwis = uWebserwis
            };

            frm.Show();
            frm.FormClosed += Okno_FormClosed;
        }

        /// <summary>
        /// Reloads settings and recomputes IsLicense after the licence window closes, so the open
        /// methods gate on the updated licence.
        /// </summary>
        private void Okno_FormClosed(object sender, FormClosedEventArgs e)
        {
            OdpalUstawienia();

            var resultLicence = CheckLicense();
            IsLicense = resultLicence.IsLicense;
        }

        private void wersjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new Formatki.o_wersja();
            frm.MdiParent = this;
            frm.IdUstawienia = SklepId;
            frm.IdProgramu = GetProgram();
            frm.Show();
        }

        private void oFirmieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new emoToolKit.formatki.firma_kontakt();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Licence window for Soft_ID 20, using the module licence. It needs no close handler
        /// because OtwarcieFaktur checks module 20 again on every call.
        /// </summary>
        private void fakturyIParagonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new emoToolKit.formatki.firma_licencja(GetConnStr(ralrotroBD))
            {
                MdiParent = this,
                HelpSubiekt = true,
                Soft_ID = 20,
                uLicencja = uLicencjaModule<bralaVik.Rejestry.Helpers.Licencja>()
            };
            frm.Show();
        }

        /// <summary>
        /// Licence window for Soft_ID 28, using the same module licence helper.
        /// </summary>
        private void b2BToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new emoToolKit.formatki.firma_licencja(GetConnStr(ralrotroBD))
            {
                MdiParent =
            this,
                HelpSubiekt = true,
                Soft_ID = 28,
                uLicencja = uLicencjaModule<bralaVik.Rejestry.Helpers.Licencja>()
            };
            frm.Show();
        }

        private void paczkiToolStripMenuItem2_Click(object sender, EventArgs e)
        {
        }

        private void webserwisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the webservice installer only for webservice types where
            // CzyInstlacjaWebserwisu is true; otherwise it shows an information message.
            var czyinstalacja = uWebserwis.typWebserwisu.CzyInstlacjaWebserwisu();
            if (czyinstalacja)
            {

                Version vrs = Assembly.GetExecutingAssembly().GetName().Version;
                string Wersja_softu = string.Format(
                    "{0}.{1}.{2}",
                    vrs.Major.ToString(),
                    vrs.Minor.ToString(),
                    vrs.Build.ToString());

                // The three Help* keys must exist in the application config. A missing key returns
                // null from AppSettings, and the ToString call then throws.
                var frm = new emoToolKit.formatki.ins_webserwis()
                {
                    HelpSubiekt = true,
                    uFTP = uFTP,
                    uLicencja = uLicencja,
                    uWebserwis = uWebserwis,
                    uMySQL = uMySQL,
                    Id_softu = 2,
                    HelpWIkomunikat = ConfigurationManager.AppSettings["HelpWIkomunikat"].ToString(),
                    HelpWIwebError = ConfigurationManager.AppSettings["HelpWIwebError"].ToString(),
                    HelpWIwebError2 = ConfigurationManager.AppSettings["HelpWIwebError2"].ToString(),
                    Wersja_softu = Wersja_softu,
                    Sote = true,
                    MdiParent = this,
                    evLog = evLog(),
                    NazwaUstawienia = emoToolKit.ERP.baza.sklepy.GetName(Form1.SklepId, GetConnStr(ralrotroBD))
                };
                frm.Show();
            }
            else
            {
                MessageBox.Show("W tym ustawieniu nie używasz webserwisu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        private void kopiaBazyDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The backup window receives the main connection string plus the ralrotroBD and appBD
            // database names.
            var frm = new emoToolKit.formatki.ins_backup(GetConnStr()) { MdiParent = this, EmoBaza = ralrotroBD, App = appBD };
            frm.Show();
        }

        private void odtworzenieBazyDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new ins_restore(GetConnStr()) { MdiParent = this, EmoBaza = ralrotroBD, Mssql = emosklepBD, App = appBD };
            frm.Show();
            // The restore window gets a close handler because a restored database can change which
            // settings apply.
            frm.FormClosed += FRest_FormClosed;
        }

        /// <summary>
        /// Re-reads the settings id through ZaladujUstawieniaDomyslne after a restore and applies
        /// it with SetUstawienieId.
        /// </summary>
        private void FRest_FormClosed(object sender, FormClosedEventArgs e)
        {
            SklepId = ZaladujUstawieniaDomyslne();
            SetUstawienieId(SklepId);
        }

        private void kompaktowanieBazyDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Compaction uses the same connection string and database names as the backup window.
            var frm = new emoToolKit.formatki.ins_kompaktowanie(GetConnStr()) { MdiParent = this, EmoBaza = ralrotroBD, App = appBD };
            frm.Show();
        }
    }
}
