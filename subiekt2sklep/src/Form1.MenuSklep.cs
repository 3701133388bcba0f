/*
 * Handles the shop menu of the main MDI window. It opens child forms for statuses, photos,
 * features, categories, customers, products, connection, virtual items, settings and receipts.
 * Most handlers first check the web connection and the license, then build the shop API address
 * with GetURL, passing an extra nexo string only for the emTRADE_Plus program. They then hand the
 * shared settings objects (uProdukty, uWebserwis, uLicencja and others) to the new form, make it
 * an MDI child of this window and show it; when a check fails they show a warning instead. Static
 * helpers decide whether a module is enabled from its module license and the webservice it was
 * licensed for. Closing the settings form refreshes the invoice and receipt menu items and the
 * active shop id.
 */
using valroDex;
using bralaVik.Rejestry.Helpers;
using lormeVan;
using subiekt2sklep.Formatki.Sklep;
using subiekt2sklep.Formatki.Subiekt;
using subiekt2sklep.Properties;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Opens the shop status form. Both conditions are evaluated up front; when the connection
        /// check fails, the first else branch wins even if the license is also missing, so the
        /// license message appears only when the connection is fine and IsLicense is false.
        /// </summary>
        private void statusyToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            bool bo = checkWebConnection();

            if (IsLicense & bo)
            {
                int Days = 0;
                // Days from the command line is used only when positive; zero or a negative value
                // leaves Days at 0 for the form.
                if (Form1.parametryLiniiPolecen.Days > 0)
                {
                    Days = Form1.parametryLiniiPolecen.Days;
                }

                // The nexo string is prepared only for emTRADE_Plus; for every other program
                // GetURL receives an empty string.
                int programId = GetProgram();
                string nexoInfo = string.Empty;
                if (programId == (int)emoMap.EmitProgram.emTRADE_Plus)
                {
                    nexoInfo = PrzygotujProgramPodWersjeNexo(evLog());
                }

                // Constructor arguments are the common database connection, the shop database
                // connection, the day count and the API address built from the ERP database and
                // error log settings for the current SklepId.
                subiekt2sklep.Formatki.sklep_status frm = new subiekt2sklep.Formatki.sklep_status(
                    GetConnStr(emeKonfiguracja.Connection.BazaWspolna),
                    GetConnStr(emeKonfiguracja.Connection.BazaSklepu), Days,
                    GetURL(
                        GetERPDatabase()
                        , GetConnStr(emeKonfiguracja.Connection.BazaWspolna)
                        , uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, nexoInfo))
                {
                    MdiParent = this,
                    uProdukty = uProdukty,
                    evLog = evLog(),
                    uSMS = uSMS,
                    uSMTP = uSMTP,
                    IdProgramu = GetProgram(),
                    uWebserwis = uWebserwis,
                    IdUstawienia = SklepId
                };
                // Show is modeless, so the handler returns at once and the form lives on as an MDI
                // child.
                frm.Show();
            }
            else if (!bo)
            {
                MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ nie masz do niego dostêpu!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Nie posiadasz licencji na tê wersjê programu!\n" +
    "Proszê siê skontaktowaæ z naszym autoryzowanym partnerem\n" +
    "celem zakupu i aktywacji programu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the photo form with the FTP, webservice, image and license settings it needs.
        /// </summary>
        private void zdjeciaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The marker is read from the product factory for the current program using
            // uProdukty.WyborZnacznika, before the connection and license checks, so it is
            // computed even when the form is not opened.
            string znacznik = lormeVan.Get.Fabryka.GetProdukt(GetProgram()).getZnacznik(uProdukty.WyborZnacznika.ToString());

            bool bo = checkWebConnection();
            if (IsLicense & bo)
            {
                // The first connection string comes from GetConnStr with no argument, unlike the
                // other handlers, which name the database explicitly.
                s_zdjecia frm = new s_zdjecia(GetConnStr(), GetConnStr(emeKonfiguracja.Connection.BazaWspolna))
                {
                    IdUstawienia = SklepId,
                    IdProgramu = GetProgram(),
                    uFTP = uFTP,
                    uWebserwis = uWebserwis,
                    uObrazki = uObrazki,
                    uLicencja = uLicencja,
                    uProdukty = uProdukty,
                    App = appBD,
                    MdiParent = this,
                    evLog = this.evLog(),
                    Znacznik = znacznik,
                    QueryZdjecia = lormeVan.Get.Query.ConfigurationManager.GetWartosc(
                        GetProgram(), "zdjecia")
                };

                frm.Show();
            }
            else if (!bo)
            {
                MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ nie masz do niego dostêpu!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Nie masz licencji na tê wersjê programu!\n" +
                                "Proszê siê skontaktowaæ z naszym autoryzowanym partnerem\n" +
                                "celem zakupu i aktywacji programu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);               
            }
        }

        /// <summary>
        /// Opens the shop feature form, which also receives the product symbol column from
        /// uProdukty.
        /// </summary>
        private void cecheSklepTSMI_Click(object sender, EventArgs e)
        {
            bool bo = checkWebConnection();

            if (IsLicense & bo)
            {
                int programId = GetProgram();
                string nexoInfo = string.Empty;
                if (programId == (int)emoMap.EmitProgram.emTRADE_Plus)
                {
                    nexoInfo = PrzygotujProgramPodWersjeNexo(evLog());
                }

                subiekt2sklep.Formatki.Sklep.sklep_cechy frm = new subiekt2sklep.Formatki.Sklep.sklep_cechy(GetConnStr(emeKonfiguracja.Connection.BazaSklepu),
                     GetConnStr(emeKonfiguracja.Connection.BazaWspolna), uProdukty.SklepSymbolProduktu)
                {
                    IdUstawienia = SklepId,
                    UrlAPI = GetURL(
                        GetERPDatabase()
                        , GetConnStr(emeKonfiguracja.Connection.BazaWspolna)
                        , uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, nexoInfo)
                };

                // uProdukty is saved before the same instance is handed to the form below.
                uProdukty.Save();
                frm.uProdukty = uProdukty;
                frm.uWebserwis = uWebserwis;
                frm.IdProgramu = GetProgram();

                frm.MdiParent = this;
                frm.Show();
            }
            else if (!bo)
            {
                MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ nie masz do niego dostêpu!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Nie posiadasz licencji na tê wersjê programu!\n" +
    "Proszê siê skontaktowaæ z naszym autoryzowanym partnerem\n" +
    "celem zakupu i aktywacji programu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the FTP settings form for uFTP; unlike the data handlers it runs no connection or
        /// license check.
        /// </summary>
        private void fTPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            emoToolKit.formatki.sklep_ftp Frm = new emoToolKit.formatki.sklep_ftp(uFTP)
            {
                MdiParent = this,
                HelpSubiekt = true
            };
            Frm.Show();
        }

        /// <summary>
        /// Opens the category form after the same connection and license checks; settings are saved
        /// before the form receives them.
        /// </summary>
        private void kategoriaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bo = checkWebConnection();

            if (IsLicense & bo)
            {
                int programId = GetProgram();
                string nexoInfo = string.Empty;
                if (programId == (int)emoMap.EmitProgram.emTRADE_Plus)
                {
                    nexoInfo = PrzygotujProgramPodWersjeNexo(evLog());
                }

                subiekt2sklep.Formatki.sklep_kategoria frm = new subiekt2sklep.Formatki.sklep_kategoria(GetConnStr(emeKonfiguracja.Connection.BazaSklepu), GetConnStr(emeKonfiguracja.Connection.BazaWspolna))
                {
                    IdUstawienia = SklepId,
                    UrlAPI = GetURL(GetERPDatabase(), GetConnStr(emeKonfiguracja.Connection.BazaWspolna)
                        , uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, nexoInfo)
                };
                uProdukty.Save();
                frm.IdProgramu = GetProgram();
                frm.evLog = evLog();
                frm.uLicencja = uLicencja;
                frm.uProdukty = uProdukty;
                frm.uWebserwis = uWebserwis;

                frm.MdiParent = this;
                frm.Show();
            }
            else if (!bo)
            {
                MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ nie masz do niego dostêpu!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Nie posiadasz licencji na tê wersjê programu!\n" +
    "Proszê siê skontaktowaæ z naszym autoryzowanym partnerem\n" +
    "celem zakupu i aktywacji programu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the customer form; the flow matches the category handler, without passing
        /// uLicencja.
        /// </summary>
        private void klienciToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool bo = checkWebConnection();

            if (IsLicense & bo)
            {
                int programId = GetProgram();
                string nexoInfo = string.Empty;
                if (programId == (int)emoMap.EmitProgram.emTRADE_Plus)
                {
                    nexoInfo = PrzygotujProgramPodWersjeNexo(evLog());
                }

                subiekt2sklep.Formatki.Sklep.sklep_klient frm = new subiekt2sklep.Formatki.Sklep.sklep_klient(GetConnStr(emeKonfiguracja.Connection.BazaSklepu), GetConnStr(emeKonfiguracja.Connection.BazaWspolna))
                {
                    IdUstawienia = SklepId,
                    UrlAPI = GetURL(
                        GetERPDatabase()
                        , GetConnStr(emeKonfiguracja.Connection.BazaWspolna)
                        , uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, nexoInfo)
                };
                uProdukty.Save();
                frm.IdProgramu = GetProgram();
                frm.uWebserwis = uWebserwis;
                frm.evLog = evLog();
                frm.uProdukty = uProdukty;

                frm.MdiParent = this;
                frm.Show();
            }
            else if (!bo)
            {
                MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ nie masz do niego dostêpu!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Nie posiadasz licencji na tê wersjê programu!\n" +
    "Proszê siê skontaktowaæ z naszym autoryzowanym partnerem\n" +
    "celem zakupu i aktywacji programu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



        /// <summary>
        /// Opens the shop HTTP connection form, with no connection or license check, and passes the
        /// running program's version and name.
        /// </summary>
        private void połaczenieToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            System.Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string sVerzja = string.Format("{0}.{1}.{2}", v.Major.ToString(), v.Minor.ToString(), v.Build.ToString()); // aktualna wersja programu!

            var frm = new emoToolKit.formatki.sklep_http(SklepId, GetConnStr(emeKonfiguracja.Connection.BazaSklepu), uProdukty.ErrorLogCmd)
            {
                IdSoftu = (int)emoMap.Classes.Connection.Enums.WebsiteTasksFinishedSoftId.subiekt2sklep, // id programu
                WersjaSoftu = sVerzja,
                evLog = this.evLog(),
                uWebserwis = uWebserwis,
                uLicencja = uLicencja,
                Widok_Zrodla = true,
                HelpSubiekt = true,
                ModRewrite = true,
                MdiParent = this,
                softName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                TimeOut = uProdukty.CzasPostoju
            };
            frm.Show();
        }

        /// <summary>
        /// Opens the product form after a Yes/No confirmation; answering No returns before the
        /// connection is checked, so nothing else happens.
        /// </summary>
        private void produktyToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Proces mo¿o wyd³u¿yæ siê w czasie.\nCzy chcesz kontynuowaæ?",
                                   "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                                    == System.Windows.Forms.DialogResult.Yes)
            {
                bool bo = checkWebConnection();

                if (IsLicense & bo)
                {
                    subiekt2sklep.Formatki.sklep_produkty2 frm = new subiekt2sklep.Formatki.sklep_produkty2(GetConnStr(emeKonfiguracja.Connection.BazaSklepu), GetConnStr(emeKonfiguracja.Connection.BazaWspolna));
                    frm.IdUstawienia = SklepId;
                    // Whether the 2sklep module is enabled is derived from the webservice stored
                    // in the license.
                    frm.EnableModule2sklep = Is2sklep(this.uLicencja.Webserwis);
                    frm.IdProgramu = GetProgram();
                    frm.uLicencja = uLicencja;
                    // The tylkoEAN setting forces EAN-only mode; when it is off, the command-line
                    // OnlyEAN value decides, so the command line can switch the mode on but cannot
                    // switch off the setting.
                    if (uProdukty.tylkoEAN)
                    {
                        frm.OnlyEAN = true;
                    }
                    else
                    {
                        frm.OnlyEAN = Form1.parametryLiniiPolecen.OnlyEAN;
                    }

                    // The program id is read back from the form, which was just set from
                    // GetProgram.
                    int programId = frm.IdProgramu;
                    string nexoInfo = string.Empty;
                    if (programId == (int)emoMap.EmitProgram.emTRADE_Plus)
                    {
                        nexoInfo = PrzygotujProgramPodWersjeNexo(evLog());
                    }

                    frm.uWebserwis = uWebserwis;
                    frm.uObrazki = uObrazki;
                    frm.uProdukty = uProdukty;
                    frm.UrlAPI = GetURL(
                        GetERPDatabase()
                        , GetConnStr(emeKonfiguracja.Connection.BazaWspolna)
                        , uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, nexoInfo);
                    // Settings are saved after the API address is built and before the form is
                    // shown.
                    uProdukty.Save();
                    // Product ids and SKUs from the command line are passed on, so a run started
                    // with them can limit the form to those items.
                    frm.ProductIDs = Form1.parametryLiniiPolecen.OneOrderIDs;
                    frm.SKUs = Form1.parametryLiniiPolecen.SKUs;
                    frm.IsCheckFileBWS = IsCheckFileBWS;
                    frm.evLog = this.evLog();
                    frm.typWebserwisu = uWebserwis.typWebserwisu;
                    frm.MdiParent = this;
                    frm.Show();
                }
                else if (!bo)
                {
                    MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ nie masz do niego dostêpu!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Nie posiadasz licencji na tê wersjê programu!\n" +
                    "Proszê siê skontaktowaæ z naszym autoryzowanym partnerem\n" +
                    "celem zakupu i aktywacji programu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the virtual items form with the shop's name and symbol columns; it has no license
        /// or connection check.
        /// </summary>
        private void WirtualneStripMenuItem_Click(object sender, EventArgs e)
        {
            allegro_api.Formatki.Allegro.a_wirtualne frm = new allegro_api.Formatki.Allegro.a_wirtualne(GetConnStr(emeKonfiguracja.Connection.BazaWspolna), GetConnStr(emeKonfiguracja.Connection.BazaSklepu), "wirtualny_wirt")
            {
                IdProgramu = GetProgram(),
                IdUstawienia = SklepId,
                KolumnaNazwa = uProdukty.SklepNazwaProduktu,
                KolumnaSymbol = uProdukty.SklepSymbolProduktu,
                eventLog = evLog(),
                MdiParent = this
            };
            frm.Show();
        }

        /// <summary>
        /// Returns true only when the BWS module license is valid and the module license's
        /// webservice equals the given one. Example: license valid but licensed for a different
        /// webservice returns false; license invalid returns false regardless of webservice.
        /// </summary>
        public static bool IsModuleBSW(string webserwis)
        {
            // The BWS check passes the shop database enum value, while the invoice check below
            // passes the common database value.
            ResultLicense RL = SprawdzLicencjeModule((int)emeKonfiguracja.Connection.BazaSklepu, (int)emoMap.EmitModule.BWS);
            if (RL.IsLicense)
            {
                // uLicencjaModule is called after SprawdzLicencjeModule, so the webservice
                // compared here is read only when the license check succeeds.
                if (uLicencjaModule().Webserwis != webserwis)
                {
                    return false;
                }
            }
            return RL.IsLicense;
        }

        /// <summary>
        /// Same rule as IsModuleBSW, applied to the InvoiceTool module: enabled only when licensed
        /// and licensed for the given webservice.
        /// </summary>
        public static bool IsModuleInvoice(string webserwis)
        {
            ResultLicense RL = SprawdzLicencjeModule((int)emeKonfiguracja.Connection.BazaWspolna, (int)emoMap.EmitModule.InvoiceTool);
            if (RL.IsLicense)
            {
                if (uLicencjaModule().Webserwis != webserwis)
                {
                    return false;
                }
            }
            return RL.IsLicense;
        }

        /// <summary>
        /// Same rule for the B2B module: its license must be valid and its webservice must equal
        /// the given one.
        /// </summary>
        public static bool IsB2B(string webserwis)
        {
            ResultLicense RL = SprawdzLicencjeModule((int)emeKonfiguracja.Connection.BazaSklepu, (int)emoMap.EmitModule.B2B);
            if (RL.IsLicense)
            {
                if (uLicencjaModule().Webserwis != webserwis)
                {
                    return false;
                }
            }
            return RL.IsLicense;
        }

        /// <summary>
        /// Opens the shop settings form. The module flags it receives come from the three static
        /// checks, each compared against the webservice in uLicencja.
        /// </summary>
        private void produktyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // OdpalUstawienia runs first, and the Allegro connection is checked before the form is
            // built so the result can be passed in.
            OdpalUstawienia();
            bool AllegroEnabled = checkAllegroConnection();

            subiekt2sklep.Formatki.sklep_ustawienia Frm = new subiekt2sklep.Formatki.sklep_ustawienia(
                   GetConnStr(emeKonfiguracja.Connection.BazaSklepu), GetConnStr(emeKonfiguracja.Connection.BazaWspolna)
                   , SklepId)
            {
                IdProgramu = GetProgram(),
                AllegroEnabled = AllegroEnabled,
                evLog = this.evLog(),
                uLicencja = this.uLicencja,
                EnableB2B = IsB2B(uLicencja.Webserwis),
                EnableModuleInvoice = IsModuleInvoice(uLicencja.Webserwis),
                EnableBSW = IsModuleBSW(uLicencja.Webserwis),
                uDB = uDB,
                uProdukty = uProdukty,
                uSMS = uSMS,
                uSMTP = uSMTP,
                uWebserwis = uWebserwis
            };
            Frm.MdiParent = this;
            Frm.Show();
            // The close handler is attached after Show; this still works because a modeless form
            // cannot close before the handler returns to the message loop.
            Frm.FormClosed += new FormClosedEventHandler(Pro_FormClosed);
        }

        /// <summary>
        /// Runs when the settings form closes and applies the changes it may have made.
        /// </summary>
        private void Pro_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The sender is cast directly, so this handler must only be attached to
            // sklep_ustawienia forms; any other sender throws InvalidCastException.
            subiekt2sklep.Formatki.sklep_ustawienia Frm = (subiekt2sklep.Formatki.sklep_ustawienia)sender;
            // The invoice and receipt menu items are shown or hidden according to the current
            // webservice type, which the settings form may have changed.
            tStMIInvoice.Visible = emoToolKit.Eksport.zamowienia.IsInvoice(uWebserwis.typWebserwisu);
            tStMIReceipts.Visible = emoToolKit.Eksport.zamowienia.IsReceipts(uWebserwis.typWebserwisu);
            // The shop id chosen in the settings form becomes the active setting id.
            SetUstawienieId(Frm.ChangeSklepId);
        }

        /// <summary>
        /// Opens the receipt module through OtwarcieParagonow.
        /// </summary>
        private void tStMIReceipts_Click(object sender, EventArgs e)
        {
            OtwarcieParagonow();
        }

        /// <summary>
        /// Validates the settings, licenses and warehouse and price choices, then opens the receipt
        /// form, passing any order selection given on the command line.
        /// </summary>
        private void OtwarcieParagonow()
        {
            // This combination of invoice and receipt options is rejected with an error before any
            // connection or license work, and nothing is opened.
            if (uProdukty.AddInvoice && !uProdukty.InvoiceInERPOrder && uProdukty.ReceiptToInvoice)
            {
                MessageBox.Show("W ustawieniach wybrana jest opcja dodawania faktury i zamówienia lecz nie przekazywania w trakcie kompletowania oraz importowania paragonów na podstawie faktury, lecz nie zaznaczono opcji odczytu faktur.\nW tej sytuacji konieczne jest kontrolowanie za ka¿dym razem przed wystawieniem faktur, czy wszystkie zamówienia (paragony) zosta³y przekazane. Jest to zalecane w szczególnych sytuacjach.\nJedyne wyjaœnienie poni¿szej informacji to jej potwierdzenie za ka¿dym razem!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The receipt module counts only when the main license and the module license name the
            // same webservice.
            bool czyUstawienieWebserwisBWS = uLicencja.Webserwis == uLicencjaModule().Webserwis;
            bool onLine = checkWebConnection();
            bool czyIsLicense = IsLicense;
            ResultLicense RL = SprawdzLicencjeModule((int)emeKonfiguracja.Connection.BazaWspolna, (int)emoMap.EmitModule.InvoiceTool);

            int waraehouseID = uProdukty.ReceiptWarehouse;
            int priceId = uProdukty.ReceiptPriceId;

            // Every condition must hold: main license, InvoiceTool module license, matching
            // webservice, connection, and warehouse and price ids above zero. The booleans are
            // combined with & and the id tests with &&, so all the license values have already
            // been computed above either way.
            if (czyIsLicense & RL.IsLicense & czyUstawienieWebserwisBWS & onLine
                && waraehouseID > 0 && priceId > 0)
            {
                subiekt2sklep.Formatki.Sklep.sklep_receipt frm = new subiekt2sklep.Formatki.Sklep.sklep_receipt(GetConnStr(emeKonfiguracja.Connection.BazaSklepu), GetConnStr(emeKonfiguracja.Connection.BazaWspolna));
                frm.IdUstawienia = SklepId;
                frm.uSMTP = uSMTP;

                frm.uWebserwis = uWebserwis;
                frm.uProdukty = uProdukty;
                frm.uFTP = uFTP;
                frm.IdProgramu = GetProgram();
                frm.IsCheckFileBWS = IsCheckFileBWS;
                // The command-line Days value is passed as is, without the positive-only check
                // used by the status form.
                frm.Days = Form1.parametryLiniiPolecen.Days;

                int programId = frm.IdProgramu;
                string nexoInfo = string.Empty;
                if (programId == (int)emoMap.EmitProgram.emTRADE_Plus)
                {
                    nexoInfo = PrzygotujProgramPodWersjeNexo(evLog());
                }

                // The command-line order selection is chosen in priority order: a single
                // OneOrderID when OneOrder is set, else the OneOrderIDs list, else order Numbers.
                // Example: OneOrder true and OneOrderID 57 gives OneOrderIDs of just 57.
                if (Form1.parametryLiniiPolecen.OneOrder && Form1.parametryLiniiPolecen.OneOrderID != null)
                {
                    // Value is safe here because the condition above excludes null; this branch
                    // does not set frm.OneOrder.
                    frm.OneOrderIDs = new List<int> { Form1.parametryLiniiPolecen.OneOrderID.Value };
                }
                else if (Form1.parametryLiniiPolecen.OneOrderIDs.Count > 0)
                {
                    // Only in this branch is the OneOrder flag copied to the form, together with
                    // the id list.
                    frm.OneOrder = Form1.parametryLiniiPolecen.OneOrder;
                    frm.OneOrderIDs = Form1.parametryLiniiPolecen.OneOrderIDs;
                }
                else if (Form1.parametryLiniiPolecen.Numbers.Count > 0)
                {
                    // Order numbers are used only when no ids were given; with none of the three,
                    // the form gets no selection.
                    frm.OrderNumbers = Form1.parametryLiniiPolecen.Numbers;
                }

                // The nexo string is empty unless the program is emTRADE_Plus.
                frm.WersjaNexo = nexoInfo;
                frm.evLog = this.evLog();
                frm.MdiParent = this;
                frm.Show();
            }
            else if (!onLine)
            {
                MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ nie masz do niego dostêpu!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (waraehouseID == 0)
            {
                MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ nie wybra³eœ magazynu z którego chcesz generowaæ dokumenty!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (priceId == 0)
            {
                MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ nie wybra³eœ cennika w modyfikacji konfiguracji programu!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (!RL.IsLicense)
            {
                MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ nie masz do niego dostêpu!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (!czyUstawienieWebserwisBWS)
            {
                MessageBox.Show("Nie mo¿esz skorzystaæ z tego modu³u, poniewa¿ jest przeznaczony dla innych webserwisów!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                MessageBox.Show("Nie posiadasz licencji na tê wersjê programu!\n" +
                 "Proszê siê skontaktowaæ z naszym autoryzowanym partnerem\n" +
                 "celem zakupu i aktywacji programu.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the invoice module through OtwarcieFaktur.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OtwarcieFaktur();
        }
    }
}
