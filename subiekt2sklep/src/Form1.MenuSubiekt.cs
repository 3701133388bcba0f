/*
 * Menu handlers on the main MDI form, each opening one child window for a part of the shop and ERP
 * sync. Most handlers first call checkWebConnection and check IsLicense, then build the child
 * form. Each form gets the shared settings objects (uProdukty, uWebserwis and others), SklepId,
 * GetProgram() and an evLog() logger, and is shown inside this form. The invoice, flag and parcel
 * handlers also ask GetURL for an API address and then save uProdukty. Values from
 * parametryLiniiPolecen, the command-line settings, pass order IDs, day counts and numbers into
 * some forms. The warehouse handler logs in to the webservice itself to build the warehouse list.
 */
using valroDex;
using emoToolKit;
using emoToolKit.Eksport.Interface.Login;
using emoToolKit.ExtensionMethods;
using emoToolKit.objekty;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json.Linq;
using subiekt2sklep.Formatki;
using subiekt2sklep.Formatki.Subiekt;
using subiekt2sklep.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using static emoToolKit.ExtensionMethods.DatabaseQueryExtensions;
using static subiekt2sklep.Formatki.o_wersja;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        private void proWersjaTSMI_Click(object sender, EventArgs e)
        {
            // The connection is checked even when there is no licence, because the else branch
            // needs it. If both checks fail, the connection warning is the one shown, not the
            // licence warning.
            bool connection = checkWebConnection();
            if (this.IsLicense && connection)
            {
                // The child form gets this form's own uWebserwis and uProdukty instances, the same
                // ones every other handler here passes on.
                s_wersje forms = new s_wersje() { IdUstawienia = SklepId, uWebserwis = uWebserwis, uProdukty = uProdukty, IdProgramu = GetProgram() };
                // MdiParent is set before Show so the window opens inside the main form and not as
                // a separate top-level window.
                forms.MdiParent = this;
                forms.Show();
            }
            else
                if (connection == false)
                    MessageBox.Show("Brak połączenia z działającym serwerem Webservice.\nAutoryzacja produktu na serwerze webserwice.belsara.pl jest niemożliwa.", "Błąd połączenia z serwerem Webservice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void gradacjaCenToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
            bool connection = checkWebConnection();
            if (this.IsLicense && connection)
            {
                // The constructor gets the product symbol setting taken from uProdukty. The rest
                // is set through the object initializer.
                s_gradacja forms = new s_gradacja(uProdukty.SklepSymbolProduktu) { IdUstawienia = SklepId, IdProgramu = GetProgram(), uProdukty = uProdukty, uWebserwis = uWebserwis, evLog = evLog() };
                forms.MdiParent = this;
                forms.Show();
            }
            else
                if (connection == false)
                MessageBox.Show("Brak połączenia z działającym serwerem Webservice.\nAutoryzacja produktu na serwerze webserwice.belsara.pl jest niemożliwa.", "Błąd połączenia z serwerem Webservice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        private void parametryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same gate as the other handlers: licence and a working webservice connection are
            // both needed, and a failed connection takes priority in the warning shown.
            bool connection = checkWebConnection();
            if (this.IsLicense && connection)
            {
                s_cechy forms = new s_cechy() { IdUstawienia = SklepId, uProdukty = uProdukty, uWebserwis = uWebserwis, evLog = evLog(), IdProgramu = GetProgram() };
                forms.MdiParent = this;
                forms.Show();
            }
            else
                if (connection == false)
                MessageBox.Show("Brak połączenia z działającym serwerem Webservice.\nAutoryzacja produktu na serwerze webserwice.belsara.pl jest niemożliwa.", "Błąd połączenia z serwerem Webservice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Diagnostics window, opened with no licence or connection check, so it stays reachable
        /// even when the other menus refuse to open.
        /// </summary>
        private void błedyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The executing assembly's version feeds the Version string shown in the window.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            s_error forms = new s_error();
            forms.IdUstawienia = SklepId;
            forms.IdProgramu = GetProgram();
            // Connection string for the emo_conn database, built with the same second argument of
            // 10 used by every GetConnStr call in this file.
            forms.ConnStrEmo = GetConnStr(valroDex.teConnSettings.MsSQLConn2Database.emo_conn.toString(), 10);
            // Program IDs 7 and 2 are labelled 64bit and every other ID 32bit. With IdProgramu 7
            // and an ERP version "X", VersionERP becomes "64bit X".
            var type = forms.IdProgramu == 7 || forms.IdProgramu == 2 ? "64bit" : "32bit";
            forms.Version = string.Format("{0}.{1}.{2}.{3}", version.Major.ToString(), version.Minor.ToString(), version.Build.ToString(), version.Revision.ToString());
            forms.VersionERP = type + " " + GetERPDatabase().GetERPVersion(forms.ConnStrEmo, forms.IdProgramu);
            // Takes the Name of the first entry GetSQLVersion returns, for the emo database. The
            // next line does the same for the ERP database.
            forms.CompLevel = GetSQLVersion(valroDex.teConnSettings.MsSQLConn2Database.emo_conn.toString()).FirstOrDefault().Name;
            forms.CompLevelERP = GetSQLVersion(GetERPDatabase()).FirstOrDefault().Name;
            // Database sizes are read for the emo database and then the ERP database. Both queries
            // use the emo connection string, with the database name given as the first argument.
            forms.emoDBSize = DatabaseQueryExtensions.GetDatabaseSize(valroDex.teConnSettings.MsSQLConn2Database.emo_conn.toString(), forms.ConnStrEmo);
            forms.ERPDBSize = DatabaseQueryExtensions.GetDatabaseSize(GetERPDatabase(), forms.ConnStrEmo);
            forms.SQLVersion = subiekt2sklep.Formatki.o_wersja.GetMsSQLversion();
            forms.uLicense = uLicencja;
            forms.uWebserwis = uWebserwis;
            forms.MdiParent = this;
            forms.Show();
        }

        /// <summary>
        /// Attributes window gated only on the licence, with no webservice connection check.
        /// </summary>
        private void tSMIcechy_Click(object sender, EventArgs e)
        {
            if (this.IsLicense)
            {
                // The emo connection string goes in through the constructor, while SklepId goes in
                // through the initializer.
                s_atrybuty forms = new s_atrybuty(GetConnStr(valroDex.teConnSettings.MsSQLConn2Database.emo_conn.toString(), 10)) { IdUstawienia = SklepId };
                forms.MdiParent = this;
                forms.evLog = evLog();
                forms.Show();
            }
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void fakturyIZamówieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The licence is needed here too, and a failed connection shows its own warning before
            // the licence one.
            bool connection = checkWebConnection();
            if (this.IsLicense && connection)
            {
                // The day-count argument is PackageLastDays when it is positive and larger than
                // InvoicesFromBefore, otherwise InvoicesFromBefore. For example 30 and 14 give 30,
                // 0 and 14 give 14, and 10 and 14 give 14.
                s_faktury forms = new s_faktury(GetConnStr(10), GetConnStr(valroDex.teConnSettings.MsSQLConn2Database.emo_InsERT.toString(), 10), GetProgram(), uProdukty.UsunFaktury, uProdukty.BlokujFaktZamBezPDF, uProdukty.UsunWygenerowanePDFDok, uProdukty.WylaczRaportDokumentowFaktur, uProdukty.FormOnlyInvoice, uProdukty.FormOnlyInvoiceEmail, uProdukty.PackageLastDays > 0 && uProdukty.PackageLastDays > uProdukty.InvoicesFromBefore ? uProdukty.PackageLastDays : uProdukty.InvoicesFromBefore, uProdukty.FormOnlyReceipt, uProdukty.FormOnlyReceiptEmail, uProdukty.NotSentOrders);
                forms.evLog = evLog();

                // Only program ID 7 runs PrzygotujProgramPodWersjeNexo. Its result is passed to
                // GetURL as nexoVersion, and every other program passes an empty string.
                var programId = GetProgram();
                var nexoVersion = string.Empty;
                if (programId == 7)
                {
                    nexoVersion = PrzygotujProgramPodWersjeNexo(evLog());
                }
                // GetURL gets uProdukty as an argument, and uProdukty is saved straight after it,
                // before the form takes its other settings.
                forms.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(valroDex.teConnSettings.MsSQLConn2Database.emo_InsERT.toString(), 10), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, nexoVersion);
				uProdukty.Save();

                // A single OneOrderID, when set and OneOrder is on, wins over the OneOrderIDs
                // list. If neither applies, OneOrderIDs on the form is left unset.
                if (parametryLiniiPolecen.OneOrder && parametryLiniiPolecen.OneOrderID != null)
                {
                    forms.OneOrderIDs = new List<int>() { parametryLiniiPolecen.OneOrderID.Value };
                }
                else if (parametryLiniiPolecen.OneOrderIDs.Count > 0)
                {
                    forms.OneOrderIDs = parametryLiniiPolecen.OneOrderIDs;
                }

                forms.IdUstawienia = SklepId;
                forms.uSMTP = uSMTP;
                forms.uProdukty = uProdukty;
                forms.uWebserwis = uWebserwis;
                forms.uFTP = uFTP;
                forms.IdProgramu = GetProgram();
                forms.MdiParent = this;
                // Command-line values for numbers, e-order, e-order type and MM-only mode pass
                // straight to the form unchanged.
                forms.Numbers = parametryLiniiPolecen.Numbers;
                forms.EOrder = parametryLiniiPolecen.EOrder;
                forms.EOrderType = parametryLiniiPolecen.EOrderType;
                forms.OnlyMM = parametryLiniiPolecen.OnlyMM;
                // Whether the invoice module is on depends on the Webserwis value from the
                // licence, not on the shop settings.
                forms.EnableModuleInvoice = IsModuleInvoice(uLicencja.Webserwis);
                forms.Show();
            }
            else
                if (connection == false)
                MessageBox.Show("Brak połączenia z działającym serwerem Webservice.\nAutoryzacja produktu na serwerze webserwice.belsara.pl jest niemożliwa.", "Błąd połączenia z serwerem Webservice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void flagiWłasneStatusyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flags window, gated on licence and connection like the invoice handler.
            bool connection = checkWebConnection();
            if (this.IsLicense && connection)
            {
                var flagsBeforeDays = uProdukty.FlagsBeforeDays;
                if (parametryLiniiPolecen.Days > 0)
                {
                    flagsBeforeDays = parametryLiniiPolecen.Days;
                }
                if (flagsBeforeDays < 1)
                {
                    flagsBeforeDays = 7;
                }

                // As in the invoice handler, only program ID 7 prepares a nexo version for GetURL.
                var programId = GetProgram();
                var nexoVersion = string.Empty;
                if (programId == 7)
                {
                    nexoVersion = PrzygotujProgramPodWersjeNexo(evLog());
                }
                s_flagi forms = new s_flagi(GetConnStr(10), GetConnStr(valroDex.teConnSettings.MsSQLConn2Database.emo_InsERT.toString(), 10), flagsBeforeDays);
                forms.IdUstawienia = SklepId;
                // The command-line OneOrderIDs list is passed on as it stands. Unlike the invoice
                // handler, the single OneOrderID is not looked at here.
                forms.OneOrderIDs = parametryLiniiPolecen.OneOrderIDs;
                forms.uProdukty = uProdukty;
                // The URL is built from the ERP database and the emo_InsERT connection, and
                // uProdukty is saved right after, as in the other GetURL handlers.
                forms.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(valroDex.teConnSettings.MsSQLConn2Database.emo_InsERT.toString(), 10), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, nexoVersion);
				uProdukty.Save();
                forms.uWebserwis = uWebserwis;
                forms.uSMTP = uSMTP;
                forms.uSMS = uSMS;
                forms.IdProgramu = GetProgram();
                forms.evLog = evLog();
                forms.MdiParent = this;
                forms.Show();
            }
            else
                if (connection == false)
                MessageBox.Show("Brak połączenia z działającym serwerem Webservice.\nAutoryzacja produktu na serwerze webserwice.belsara.pl jest niemożliwa.", "Błąd połączenia z serwerem Webservice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void klienciToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool connection = checkWebConnection();
            if (this.IsLicense && connection)
            {
                // CheckNIP is taken from the command-line Numbers value, the same value the
                // invoice window gets as Numbers.
                s_kontrahenci forms = new s_kontrahenci(GetConnStr(10)) { IdUstawienia = SklepId, uProdukty = uProdukty, uWebserwis = uWebserwis, CheckNIP = parametryLiniiPolecen.Numbers, IdProgramu = GetProgram(), evLog= evLog() };
                forms.MdiParent = this;
                forms.Show();
            }
            else
                if (connection == false)
                MessageBox.Show("Brak połączenia z działającym serwerem Webservice.\nAutoryzacja produktu na serwerze webserwice.belsara.pl jest niemożliwa.", "Błąd połączenia z serwerem Webservice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void listyPrzewozoweToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool connection = checkWebConnection();
            if (this.IsLicense && connection)
            {
                // As in the invoice and flag handlers, program ID 7 gets a nexo version string
                // before the URL is built.
                var programId = GetProgram();
                var nexoVersion = string.Empty;
                if (programId == 7)
                {
                    nexoVersion = PrzygotujProgramPodWersjeNexo(evLog());
                }
                // The API URL is built inside the object initializer, so GetURL runs before
                // uProdukty.Save on the next line.
                s_paczki forms = new s_paczki() { IdUstawienia = SklepId, UrlAPI = GetURL(GetERPDatabase(), GetConnStr(valroDex.teConnSettings.MsSQLConn2Database.emo_InsERT.toString(), 10), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, nexoVersion) };
                uProdukty.Save();
                forms.uWebserwis = uWebserwis;
                // Webserwis gets only the service type, alongside the full uWebserwis object set
                // just above.
                forms.Webserwis = uWebserwis.typWebserwisu;
                forms.evLog = evLog();
                forms.IdProgramu = GetProgram();
                forms.uProdukty = uProdukty;
                forms.MdiParent = this;
                forms.Show();
            }
            else
                if (connection == false)
                MessageBox.Show("Brak połączenia z działającym serwerem Webservice.\nAutoryzacja produktu na serwerze webserwice.belsara.pl jest niemożliwa.", "Błąd połączenia z serwerem Webservice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void stanMagazynowyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Warehouse window gated only on the licence. The webservice login below happens
            // inside this handler instead of going through checkWebConnection.
            if (this.IsLicense)
            {
                // 2001-01-01 is the starting value. TokenDate is parsed only for the NEXO service
                // with a non-empty login and token date. A failed parse leaves DateTime.MinValue
                // (year 1), which the Year > 2000 test below turns into null. An unparsed
                // 2001-01-01 passes that test.
                var date = new DateTime(2001, 1, 1);
                if (uWebserwis.typWebserwisu == Constant.WebserviceNEXO && !string.IsNullOrEmpty(uWebserwis.Login) && !string.IsNullOrEmpty(uWebserwis.TokenDate))
                {
                    DateTime.TryParse(uWebserwis.TokenDate, out date);
                }
                // The login object is filled from uWebserwis and the licence, with Auth off,
                // ModRewrite on, a fixed app name, a 30-second timeout and no sandbox.
                var connection = new Conn2Webserwis()
                {
                    User = uWebserwis.Login,
                    IdUstawienia = SklepId,
                    Pwd = uWebserwis.Pwd,
                    Webserwis = uLicencja.Webserwis,
                    Auth = false,
                    TypWebserwisu = uWebserwis.typWebserwisu,
                    ModRewrite = true,
                    App = "NexoConnector",
                    TokenDate = date.Year > 2000 ? date : (DateTime?)null,
                    LoginBasic = uWebserwis.BasicLogin,
                    PwdBasic = uWebserwis.BasicPwd,
                    AuthBasic = uWebserwis.BasicAuth,
                    ClientID = uWebserwis.ClientID,
                    ClientSecret = uWebserwis.ClientSecret,
                    KodAutoryzacji = uWebserwis.CodeAuth,
                    TimeOut = 30,
                    Sandbox = false,
                };


                // The list stays empty when Wyslij returns false, and the window still opens, just
                // with no warehouses.
                var listWarehouse = new List<Warehouse>();
                if (connection.Wyslij(GetConnStr(valroDex.teConnSettings.MsSQLConn2Database.emo1.toString(), 10), uProdukty.ErrorLogCmd))
                {
                    // A synthetic "all warehouses" entry with Id 0 and Typ 2 always goes first in
                    // the list.
                    listWarehouse.Add(new Warehouse()
                    {
                        Id = 0,
                        Name = "Wszystkie magazyny",
                        Typ = 2,
                    });

                    // Warehouses of types 0, 2, 4 and 6 are always added. For NEXO, NexoLocal and
                    // Prestashop, types 1, 4, 5 and 6 are added too, so types 4 and 6 show up
                    // twice for those services.
                    listWarehouse.AddRange(connection.Magazyny.Where(x => x.Typ == 0 || x.Typ == 2 || x.Typ == 4 || x.Typ == 6).ToList());

                    if (uWebserwis.typWebserwisu == subiekt2sklep.Constants.Constant.WebserviceNEXO || uWebserwis.typWebserwisu == subiekt2sklep.Constants.Constant.WebserviceNexoLocal || uWebserwis.typWebserwisu == subiekt2sklep.Constants.Constant.WebservicePrestashop)
                    {
                        listWarehouse.AddRange(connection.Magazyny.Where(x => x.Typ == 1 || x.Typ == 4 || x.Typ == 5 || x.Typ == 6).ToList());
                    }
                }


                // The window gets the plain and emo_InsERT connection strings through its
                // constructor.
                var forms = new sklep_mag(GetConnStr(10), GetConnStr(valroDex.teConnSettings.MsSQLConn2Database.emo_InsERT.toString(), 10)) { IdUstawienia = SklepId, evLog = evLog(), IdProgramu = GetProgram() };
                forms.MdiParent = this;
                // Only each warehouse Id goes into the ShopStatus list given to the window. Names
                // and types are dropped.
                forms.ShopWarehouses = listWarehouse.Select(x => new emoToolKit.Eksport.Interface.Status.ShopStatus()
                {
                    ShopStatusID = x.Id,
                }).ToList();
                forms.uProdukty = uProdukty;
                forms.Show();
            }
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void grupyVsKategorieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Groups-to-categories window, using the same licence and connection gate and warning
            // order as the other handlers.
            bool connection = checkWebConnection();
            if (this.IsLicense && connection)
            {
                // Both connection strings go in through the constructor, and the shared settings
                // and logger through the initializer.
                s_grupa forms = new s_grupa(GetConnStr(10), GetConnStr(valroDex.teConnSettings.MsSQLConn2Database.emo_InsERT.toString(), 10)) { IdUstawienia = SklepId, IdProgramu = GetProgram(), evLog = evLog(), uProdukty = uProdukty, uWebserwis = uWebserwis };
                forms.MdiParent = this;
                forms.Show();
            }
            else
                if (connection == false)
                MessageBox.Show("Brak połączenia z działającym serwerem Webservice.\nAutoryzacja produktu na serwerze webserwice.belsara.pl jest niemożliwa.", "Błąd połączenia z serwerem Webservice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Produkt nie posiada aktywnej licencji.", "Nieważna licencja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
