/*
 * Handles the main window's menu commands for marketplaces, shipping, users and services, each
 * opening a window as an MDI child of this form. Most marketplace and shipping handlers first call
 * CheckLicense and stop with a warning when IsLicense is false. The two submenu builders fill a
 * dropdown from MyPlaces, adding one EmoTSMI per configured marketplace not yet shown. The clicked
 * item's RecordId and Text are then passed to the product or settings window it opens. The product
 * and waybill windows get their API address from GetURL, and uProdukty.Save() runs right after
 * that.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using lormeVan.Get.Query;
using emoToolKit.Parcel.Formatki;
using subiekt2sklep.model;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Z.EntityFramework.Extensions;
using allegro_api.Formatki;
using allegro_api.Helpers;
using emoToolKit.formatki;
using subiekt2sklep.Formatki.Subiekt;
using subiekt2sklep.Formatki.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace subiekt2sklep
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region "  Event  "

        #region " MarketPlace "

        /// <summary>
        /// Runs on every click, so it only appends entries. A MyPlaces entry is skipped when a
        /// child with the same RecordId already exists, which keeps repeated clicks from
        /// duplicating items. It is also skipped when its TypeMarketPlace matches no known
        /// marketplace type.
        /// </summary>
        private void tSMIMarketPlaceProducts_Click(object sender, System.EventArgs e)
        {
            bool lic = CheckLicense().IsLicense;
            if (!lic)
            {
                MessageBox.Show("Nie ważna licencja. Skontaktuj się z twórcami", "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var licMenu = sender as ToolStripMenuItem;
            // Cast throws when the dropdown holds any item that is not an EmoTSMI, so this submenu
            // may contain only items of that type.
            var items = licMenu.DropDownItems.Cast<EmoTSMI>().ToList();

            foreach (var m in MyPlaces)
            {
                string cc = "";
                // FirstOrDefault yields null when no marketplace type has this Id. With duplicate
                // ids, the first match wins.
                var market = allegro_api.Formatki.fMarketPlace.TypesMarketPlace.Where(a => a.Id == m.TypeMarketPlace).FirstOrDefault();
                var tsmi = items.Where(a => a.RecordId == m.Id).FirstOrDefault();

                if (market != null && tsmi == null)
                {
                    cc = market.Name;
                    // The label is the place name followed by the type name in brackets. For
                    // example, a place "Shop A" of type "X" shows as "Shop A (X)".
                    var _child = new EmoTSMI(string.Format("{0} ({1})", m.Name, cc));

                    // Only type ids 1, 2, 3, 4 and 13 get an icon, and ids 1 and 4 share the same
                    // resource. Any other id leaves Image unset, and the item appears without a
                    // picture.
                    switch (market.Id)
                    {
                        case 1:
                            _child.Image = subiekt2sklep.Properties.Resources.Ceneo.ToBitmap();
                            break;

                        case 2:
                            _child.Image = subiekt2sklep.Properties.Resources.erli.ToBitmap();
                            break;

                        case 3:
                            // Unlike the ToBitmap cases, this resource goes through
                            // ImageConverter, which builds the image from the resource's stored
                            // data.
                            _child.Image = (Bitmap)new System.Drawing.ImageConverter().ConvertFrom(subiekt2sklep.Properties.Resources.empik);
                            break;

                        case 4:
                            _child.Image = subiekt2sklep.Properties.Resources.Ceneo.ToBitmap();
                            break;

                        case 13:
                            // Assigned without conversion, so this resource is already an Image.
                            _child.Image = subiekt2sklep.Properties.Resources.InPostFresh;
                            break;
                    }

                    _child.MarketPlace = market.Name;
                    _child.MarketPlaceId = market.Id;
                    _child.MarketPlaceUrl = market.Url;
                    _child.SandboxUrl = market.SandBox;
                    // RecordId ties the item to its MyPlaces entry. It is the value the duplicate
                    // check above compares against, and the click handler forwards it.
                    _child.RecordId = m.Id;
                    // The handler is attached only when the item is created, so each item raises
                    // exactly one handler per click.
                    _child.Click += MarketPlaceChildren_ClickProduct;
                    licMenu.DropDownItems.Add(_child);
                }
            }
        }

        /// <summary>
        /// Opens the product-publishing window for the marketplace entry behind the clicked item.
        /// </summary>
        private void MarketPlaceChildren_ClickProduct(object sender, EventArgs e)
        {
            var menu = sender as EmoTSMI;
            var program = GetProgram();
            string paramOld = "";

            // paramOld stays empty unless GetProgram returns 7. This preparation runs before the
            // license check, so it happens even when the license is invalid.
            if (program == 7)
            {
                paramOld = PrzygotujProgramPodWersjeNexo(evLog());
            }
            var dataConfiguration = new DbConfigParameters();
            bool lic = CheckLicense().IsLicense;
            if (!lic)
            {
                MessageBox.Show("Nie ważna licencja. Skontaktuj się z twórcami", "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The window gets the database-0 connection and the ralrotroBD connection. GetURL
            // receives uProdukty, its ErrorLogCmd and paramOld to build the API address.
            // uProdukty.Save() follows once the window object exists.
            var ConcretePublisherForm = new subiekt2sklep.Formatki.s_produkty(
            GetConnStr(database: 0),
            GetConnStr(ralrotroBD))
            {
                IdUstawienia = SklepId,
                UrlAPI = GetURL(GetERPDatabase(), GetConnStr(ralrotroBD), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, paramOld)
            };
            uProdukty.Save();

            // SKUs come from the command-line parameters held statically on Form1.
            ConcretePublisherForm.SKUs = Form1.parametryLiniiPolecen.SKUs;

            ConcretePublisherForm.IdProgramu = GetProgram();
            // In this marketplace variant, uProdukty and uWebserwis are passed as null, and both
            // AddOnlyNewProduct and SendStanyProduktow are false.
            ConcretePublisherForm.AddOnlyNewProduct = false;
            ConcretePublisherForm.uFTP = uFTP;
            ConcretePublisherForm.uLicencja = uLicencja;
            ConcretePublisherForm.uProdukty = null;
            ConcretePublisherForm.uSMTP = uSMTP;
            ConcretePublisherForm.uObrazki = uObrazki;
            ConcretePublisherForm.uWebserwis = null;
            ConcretePublisherForm.SendStanyProduktow = false;
            ConcretePublisherForm.evLog = evLog();
            ConcretePublisherForm.MdiParent = this;

            // jakieMagazyny is still read from this form's uProdukty, even though the window's own
            // uProdukty is null.
            ConcretePublisherForm.jakieMagazyny = uProdukty.Stan;
            // MarketPlaceId receives the MyPlaces entry's Id, not the marketplace type id.
            // MarketPlaceName receives the full label, including the bracketed type name.
            ConcretePublisherForm.MarketPlaceId = menu.RecordId;
            ConcretePublisherForm.MarketPlaceName = menu.Text;
            ConcretePublisherForm.AppConfig = dataConfiguration;

            ConcretePublisherForm.Show();
        }

        /// <summary>
        /// Builds the dropdown with the same rules as the products handler, but new items open the
        /// settings window.
        /// </summary>
        private void tSMIMarketPlaceConfig_Click(object sender, EventArgs e)
        {
            bool lic = CheckLicense().IsLicense;
            if (!lic)
            {
                MessageBox.Show("Nie ważna licencja. Skontaktuj się z twórcami", "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            var licMenu = sender as ToolStripMenuItem;
            var items = licMenu.DropDownItems.Cast<EmoTSMI>().ToList();

            foreach (var m in MyPlaces)
            {
                string cc = "";
                var market = allegro_api.Formatki.fMarketPlace.TypesMarketPlace.Where(a => a.Id == m.TypeMarketPlace).FirstOrDefault();
                var tsmi = items.Where(a => a.RecordId == m.Id).FirstOrDefault();
                if (market != null && tsmi == null)
                {
                    cc = market.Name;
                    var _child = new EmoTSMI(string.Format("{0} ({1})", m.Name, cc));

                    switch (market.Id)
                    {
                        case 1:
                            _child.Image = subiekt2sklep.Properties.Resources.Ceneo.ToBitmap();
                            break;

                        case 2:
                            _child.Image = subiekt2sklep.Properties.Resources.erli.ToBitmap();
                            break;

                        case 3:
                            _child.Image = (Bitmap)new System.Drawing.ImageConverter().ConvertFrom(subiekt2sklep.Properties.Resources.empik);
                            break;

                        case 4:
                            _child.Image = subiekt2sklep.Properties.Resources.Ceneo.ToBitmap();
                            break;

                        case 13:
                            _child.Image = subiekt2sklep.Properties.Resources.InPostFresh;
                            break;
                    }

                    _child.MarketPlace = market.Name;
                    _child.MarketPlaceId = market.Id;
                    _child.MarketPlaceUrl = market.Url;
                    _child.SandboxUrl = market.SandBox;
                    _child.RecordId = m.Id;
                    _child.Click += MarketPlaceChildren_ClickConfig;
                    licMenu.DropDownItems.Add(_child);
                }
            }
        }

        /// <summary>
        /// Opens the store settings window scoped to the clicked marketplace entry. EnableB2B,
        /// EnableModuleInvoice and EnableBSW are all false, and uProdukty and uWebserwis are null.
        /// </summary>
        private void MarketPlaceChildren_ClickConfig(object sender, EventArgs e)
        {
            var menu = sender as EmoTSMI;

            bool lic = CheckLicense().IsLicense;
            if (!lic)
            {
                MessageBox.Show("Nie ważna licencja. Skontaktuj się z twórcami", "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var okno = new subiekt2sklep.Formatki.sklep_ustawienia(
            connStr: GetConnStr(),
            connStrEmo: GetConnStr(ralrotroBD),
            sklepId: SklepId)
            {
                IdProgramu = GetProgram(),
                MarketPlaceId = menu.RecordId,
                MarketPlaceName = menu.Text,
                evLog = evLog(),
                uLicencja = uLicencja,
                EnableB2B = false,
                EnableModuleInvoice = false,
                EnableBSW = false,
                uDB = uDB,
                uProdukty = null,
                uSMS = uSMS,
                uSMTP = uSMTP,
                uWebserwis = null,
                MdiParent = this
            };
            okno.Show();
        }

        private void tSMIMarketPlaceAccount_Click(object sender, EventArgs e)
        {
            // Reads the IsLicense member rather than calling CheckLicense, so it uses whatever
            // value that member holds at click time.
            if (!IsLicense)
            {
                MessageBox.Show("Nie ważna licencja. Skontaktuj się z twórcami", "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The account window works on the ralrotroBD connection for the current SklepId.
            var mpAcc = new allegro_api.Formatki.fMarketPlace(GetConnStr(ralrotroBD), SklepId);
            mpAcc.evLog = evLog();
            mpAcc.MdiParent = this;
            // MarketPlaceOkno_FormClosed1 runs when this window closes.
            mpAcc.FormClosed += MarketPlaceOkno_FormClosed1;

            mpAcc.Show();
        }

        /// <summary>
        /// Opens the parcel window in marketplace mode. Its API address is built the same way as
        /// for the product window, including the extra parameter used when GetProgram returns 7.
        /// </summary>
        private void tSMIMarketPlaceWayBills_Click(object sender, EventArgs e)
        {
            bool lic = CheckLicense().IsLicense;
            if (!lic)
            {
                MessageBox.Show("Nie ważna licencja. Skontaktuj się z twórcami", "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var program = GetProgram();
            string paramOld = "";
            if (program == 7)
            {
                paramOld = PrzygotujProgramPodWersjeNexo(evLog());
            }

            var pp = new subiekt2sklep.Formatki.Subiekt.s_paczki
            {
                IdUstawienia = SklepId,
                UrlAPI = GetURL(GetERPDatabase(), GetConnStr(ralrotroBD), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, paramOld),
            };
            uProdukty.Save();

            pp.MarketPlace = true;
            pp.uWebserwis = uWebserwis;
            // uWebserwis is dereferenced here, so it must already be set when this handler runs.
            pp.Webserwis = uWebserwis.typWebserwisu;

            pp.evLog = evLog();
            pp.IdProgramu = GetProgram();
            pp.uProdukty = uProdukty;
            pp.MdiParent = this;
            pp.Show();
        }

        private void tSMIShippingWaybillStates_Click(object sender, EventArgs e)
        {
            bool lic = CheckLicense().IsLicense;
            if (!lic)
            {
                MessageBox.Show("Nie ważna licencja. Skontaktuj się z twórcami", "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Both shipping windows receive the ralrotroBD connection, the default connection and
            // the literal "quChangeFlag". NoSaveGrid comes from uDelivery.
            var pp = new emoToolKit.Parcel.Formatki.WayBillStates(GetConnStr(ralrotroBD), GetConnStr(), "quChangeFlag")
            {
                MdiParent = this,
                NoSaveGrid = uDelivery.NoSaveGrid,
                IdUstawienia = SklepId,
                evLog = evLog()
            };

            pp.Show();
        }

        private void tSMIShippingFlags_Click(object sender, EventArgs e)
        {
            bool lic = CheckLicense().IsLicense;
            if (!lic)
            {
                MessageBox.Show("Nie ważna licencja. Skontaktuj się z twórcami", "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // QueryFlag is the raw "FlagaParcel" configuration value for the current program. The
            // user window instead passes that value through string.Format with the ERP database
            // name.
            var pp = new emoToolKit.Parcel.Formatki.WayBillFlags(GetConnStr(ralrotroBD), GetConnStr(), "quChangeFlag")
            {
                MdiParent = this,
                ERPDB = GetERPDatabase(),
                IdUstawienia = SklepId,
                QueryFlag = lormeVan.Get.Query.ConfigurationManager.GetWartosc(GetProgram(), "FlagaParcel"),
                evLog = evLog(),
                NoSaveGrid = uDelivery.NoSaveGrid
            };

            pp.Show();
        }

        #endregion " MarketPlace "

        private void tmsiMyChangePwd_Click(object sender, EventArgs e)
        {
        }

        #region "  AppUser  "

        /// <summary>
        /// Returns the user with this Id, or null when none matches or the query throws. Exceptions
        /// are written to evLog rather than propagated.
        /// </summary>
        AppUser GetUser(Guid id)
        {
            AppUser users = null;
            // Users are read from the program's own database.
            using (var db = new subiekt2sklep.model.ralrotro(GetConnStr(ralrotroBD)))
            {
                try
                {
                    users = db.AppUsers.Where(a => a.Id == id).FirstOrDefault();
                }
                catch (Exception e)
                {
                    evLog().WriteEntry("W oknie głównym wystąpił błąd: " + e.Message, bralaVik.Helpers.New.EventType.Error);
                }

                // The value is returned inside the using block, so the context is disposed
                // afterwards. After a failure, users is still null.
                return users;
            }
        }

        #endregion "  AppUser  "

        #region "  My grid+  "

        /// <summary>
        /// Opens the current user's own window. string.Format inserts the ERP database name as
        /// argument {0} of the FlagaParcel configuration value.
        /// </summary>
        private void tmsiMyUser_Click(object sender, EventArgs e)
        {
            var okno = new emoToolKit.formatki.MyUser(GetConnStr(), GetConnStr(ralrotroBD))
            {
                MdiParent = this,
                UserID = EmoUser.Id,
                QueryFlag = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(GetProgram(), "FlagaParcel"), GetERPDatabase()),
                evLog = evLog()
            };
            okno.Show();

            // The handler is attached after Show but still fires, because Show does not block and
            // closing happens later.
            okno.FormClosed += OknoUser_FormClosed;
        }

        private void OknoUser_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reloads the user so changes made in the window apply here. EmoUser becomes null if
            // GetUser finds nothing or fails.
            EmoUser = GetUser(EmoUser.Id);
        }

        #endregion "  My grid+  "

        #region "  Services  "

        /// <summary>
        /// Opens the address-removal window on the database-0 connection and shares this form's
        /// uProdukty with it.
        /// </summary>
        private void tsmiRemoveAddresses_Click(object sender, EventArgs e)
        {
            var okno = new subiekt2sklep.Formatki.Services.fRemoveAddresses(GetConnStr(database: 0))
            {
                MdiParent = this,
                uProdukty = uProdukty,
                evLog = evLog(),
            };
            okno.Show();
        }

        /// <summary>
        /// Opens the request window on the ralrotroBD connection for the current SklepId.
        /// </summary>
        private void zapytaniaDoStronySklepuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var okno = new emoToolKit.formatki.fRequest(GetConnStr(ralrotroBD))
            {
                MdiParent = this,
                IdUstawienia = SklepId,
                evLog = evLog(),
            };
            okno.Show();
        }

        #endregion "  Services  "

        /// <summary>
        /// Opens the documents window in marketplace mode. Its constructor receives the program id
        /// and the invoice, receipt and order switches stored in uProdukty.
        /// </summary>
        private void tSMIMarketPlaceDocs_Click(object sender, EventArgs e)
        {
            bool lic = CheckLicense().IsLicense;
            if (!lic)
            {
                MessageBox.Show("Nie ważna licencja. Skontaktuj się z twórcami", "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var program = GetProgram();
            var pp = new subiekt2sklep.Formatki.Subiekt.s_faktury(GetConnStr(),
            GetConnStr(ralrotroBD), program,
            uProdukty.UsunFaktury,
            uProdukty.BlokujFaktZamBezPDF,
            uProdukty.UsunWygenerowanePDFDok,
            uProdukty.WylaczRaportDokumentowFaktur,
            uProdukty.FormOnlyInvoice,
            uProdukty.FormOnlyInvoiceEmail,
            uProdukty.InvoicesFromBefore,
            uProdukty.FormOnlyReceipt,
            uProdukty.FormOnlyReceiptEmail,
            uProdukty.NotSentOrders);
            pp.evLog = evLog();

            // A single command-line order takes priority. When OneOrder is true and OneOrderID has
            // a value, the list holds only that id. Otherwise a non-empty OneOrderIDs list is
            // passed through, and if neither applies the window keeps its own value. For example,
            // OneOrder true with OneOrderID 42 gives [42] even if OneOrderIDs holds other ids.
            if (Form1.parametryLiniiPolecen.OneOrder && Form1.parametryLiniiPolecen.OneOrderID.HasValue)
                pp.OneOrderIDs = new List<int>() { Form1.parametryLiniiPolecen.OneOrderID.Value };
            else if (Form1.parametryLiniiPolecen.OneOrderIDs.Count > 0)
                pp.OneOrderIDs = Form1.parametryLiniiPolecen.OneOrderIDs;

            pp.MarketPlace = true;
            // The invoice module flag is derived from uLicencja.Webserwis through IsModuleInvoice.
            pp.EnableModuleInvoice = IsModuleInvoice(uLicencja.Webserwis);
            pp.IdUstawienia = SklepId;
            pp.uSMTP = uSMTP;
            pp.uProdukty = uProdukty;
            pp.uWebserwis = uWebserwis;
            pp.uFTP = uFTP;
            pp.IdProgramu = GetProgram();
            pp.MdiParent = this;

            // Numbers and the EOrder settings also come from the command-line parameters.
            pp.Numbers = Form1.parametryLiniiPolecen.Numbers;
            pp.EOrder = Form1.parametryLiniiPolecen.EOrder;
            pp.EOrderType = Form1.parametryLiniiPolecen.EOrderType;

            pp.Show();
        }

        private void poprawKontrahentówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs only after a Yes answer. The helper gets the ralrotroBD connection and an
            // offset of 10000, and its boolean result selects the success or error message.
            if (MessageBox.Show(this, "Czy na pewno chcesz naprawić pola ID usuniętych kontrahentów?", "Potwierdzenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (subiekt2sklep.Helpers.KontrahenciIdentityHelper.BumpIdentityByOffset(GetConnStr(ralrotroBD), evLog(), 10000))
                    MessageBox.Show("Dostosowano ID pól kontrahentów\r\nPonowne wykonanie procedury naprawy ID pól nie ma znaczenia - taki korzystny stan został ustalony", "Poprawa kontrahentów", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("Wystąpił problem związany z próbą dostosowania ID pól kontrahentów\r\nPonownie wykonaj procedurę naprawy ID pól", "Poprawa kontrahentów", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Declared async but contains no await, so it runs synchronously. It only shows the
        /// refresh window, passing the form's current UseWaitCursor value.
        /// </summary>
        private async void odświeżDaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new subiekt2sklep.Formatki.Services.TaskRefreshKraje(evLog(), this.UseWaitCursor)
            {
                MdiParent = this
            }.Show();
        }

        /// <summary>
        /// Like the refresh handler, it has no await and only shows the task window that deletes
        /// the saved grid layouts.
        /// </summary>
        private async void usuńUstawieniaGridówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new subiekt2sklep.Formatki.Services.TaskDleteGridsLayout(evLog(), this.UseWaitCursor)
            {
                MdiParent = this
            }.Show();
        }

        /// <summary>
        /// Opens the multi-database grid on the ralrotroBD connection.
        /// </summary>
        private void wieleBazToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var okno = new ManyDBGridControl(GetConnStr(ralrotroBD))
            {
                MdiParent = this,
            };
            okno.Show();
        }

        /// <summary>
        /// Opens the removed-documents grid on the ralrotroBD connection for the current SklepId.
        /// </summary>
        private void zamówieniaUsunięteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var okno = new DocumentRemoveGridControl(GetConnStr(ralrotroBD), SklepId)
            {
                MdiParent = this,
            };
            okno.Show();
        }
        #endregion "  Event  "

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal. base.Dispose runs in every case,
            // so the form's own cleanup still happens.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
