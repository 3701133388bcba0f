/*
 * Backs part of the main MDI window: it trims old log files and opens tool windows from menu
 * commands. Most handlers build a child form from the program's database connection
 * (GetConnStr(ralrotroBD, 10)), the shop settings id SklepId and the shared settings objects
 * uProdukty, uAllegro and evLog. They set this form as MdiParent and show it. Some commands first
 * check IsLicense and checkAllegroConnection and show a warning instead. Handlers that need an API
 * address call GetURL and, when GetProgram returns 7, first get a version string from
 * PrzygotujProgramPodWersjeNexo. GetImageMarketPlace turns a marketplace type number into a logo
 * image.
 */
using emoToolKit.formatki;
using allegro_api.Formatki.Allegro;
using subiekt2sklep.Formatki.Automat;
using subiekt2sklep.Formatki.Sklep;
using subiekt2sklep.Formatki.Subiekt;
using bralaVik.Rejestry;
using valroDex;
using System.Windows.Forms;
using Telerik.WinControls;
using System;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using emoToolKit;
using allegro_api;
using System.IO.Ports;
using allegro_api.Formatki;
using System.Web;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using valroDex.Connection;
using lormeVan.Get;
using Telerik.WinControls.Themes.Windows11;
using bralaVik.Rejestry.Helpers;
using bralaVik.Cryptography;
using Telerik.WinControls.UI.Localization;
using subiekt2sklep.Formatki.HarmonogramZadan;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Windows.Forms.Integration;
using subiekt2sklep.Helpers;
using Telerik.Windows.Documents.Fixed.Model;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using subiekt2sklep.Properties;
namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Deletes every .txt file in the log folder except those whose names hold the date of
        /// today or of one of the three days before, so four days of logs stay. Only the top folder
        /// is searched, not subfolders.
        /// </summary>
        void UsunLogi()
        {
            // Holds the four kept file-name fragments, such as "yyyyMMdd.txt" for each day.
            List<string> _daysToLeave = new List<string>();
            // Collects full paths of the files to delete, built after the kept names are known.
            List<string> logi = new List<string>();
            // Logs live under CommonApplicationData\ixbevo\subiekt2sklep. If either folder is
            // missing, nothing is deleted.
            string pathLogs = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "ixbevo");
            if (Directory.Exists(pathLogs))
            {
                pathLogs = Path.Combine(pathLogs, "subiekt2sklep");
                if (Directory.Exists(pathLogs))
                {
                    // Runs for i = 0, 1, 2, 3. That is today plus three earlier days, so a log
                    // from four days ago is removed.
                    for (int i = 0; i <= 3; i++)
                    {
                        // Uses local time, so the kept names follow the machine's local date and
                        // not UTC.
                        DateTime date = DateTime.Now;
                        if (i > 0)
                        {
                            date = date.AddDays((i * -1));
                        }
                        // Builds the name as the date in yyyyMMdd followed by ".txt", the fragment
                        // matched against each file name below.
                        string dateToSave = String.Format("{0}.txt", String.Format("{0:yyyyMMdd}", date));
                        _daysToLeave.Add(dateToSave);
                    }
                    DirectoryInfo dir = new DirectoryInfo(pathLogs);
                    List<FileInfo> files = dir.GetFiles("*.txt").ToList();
                    if (files.Count > 0)
                    {
                        // A file is kept when its name contains any of the four fragments. Because
                        // this is Contains and not an exact match, a prefixed name that ends in a
                        // kept date also survives.
                        logi.AddRange(files.Where(_ => !_daysToLeave.Any(day => _.Name.Contains(day))).Select(_ => _.FullName).ToList());
                    }
                    if (logi.Count > 0)
                    {
                        foreach (string file in logi)
                        {
                            // An error from one file, such as a file still open for writing, is
                            // swallowed. That file stays and the loop goes on to the next one.
                            try
                            {
                                File.Delete(file);
                            }
                            catch (Exception e)
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Launches Allegro.exe from the application folder as a separate process and passes the
        /// database connection and shop context as one comma-joined argument string. It runs only
        /// when a valid license is present.
        /// </summary>
        private void allegroalphaToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            if (IsLicense)
            {
                DbConfigParameters uConfig = new DbConfigParameters();
                Process uExe = new Process();
                // The placeholders are not in index order. After the shop id comes GetProgram()
                // ({8}) and then "Sklep" ({7}), and the last two are "zIdListProdukt" ({12}) and
                // then uProdukty.MagDoSklepu ({11}). The receiving program sees the values in this
                // printed order. User name and password are decrypted with CryptoDES before being
                // passed.
                uExe.StartInfo.Arguments = String.Format("{0},{1},{2},{3},{4},{5},{6},{8},{7},{9},{10},{12},{11}", uConfig.Server, uConfig.DatabaseName, uConfig.IsWindowsAuthentication, CryptoDES.Decrypt(uConfig.UserName), CryptoDES.Decrypt(uConfig.Password), "ProduktyWarehouse", SklepId, "Sklep", GetProgram(), "tb_Index", "ZDiscount", uProdukty.MagDoSklepu, "zIdListProdukt");
                uExe.StartInfo.FileName = String.Format("{0}\\Allegro.exe", Application.StartupPath);
                uExe.Start();
            }
            else
            {
                MessageBox.Show("Program nie posiada ważnej licencji, więc nie ma możliwości wywołania programu Allegro Link optymalizacja badź tworzenie nowej aukcji", "Brak licencji", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the WayBills window only when both a license and a Subiekt connection exist.
        /// Otherwise it shows one warning that names the missing part.
        /// </summary>
        private void tsmiWayBills_Click(object sender, EventArgs e)
        {
            // The connection check runs before the license test, so it is evaluated even when no
            // license is present.
            bool IsConnection = checkAllegroConnection();
            if (IsLicense & IsConnection)
            {
                // Gets the program's database connection, the shop id, the source name
                // "subiekt2sklep" and the ERP database name.
                WayBills uLink = new WayBills(GetConnStr(ralrotroBD, 10), SklepId, "subiekt2sklep", GetERPDatabase())
                {
                    IdProgramu = GetProgram(),
                    uAllegro = uAllegro,
                    uProdukty = uProdukty,
                    evLog = this.evLog(),
                    MdiParent = this
                };
                uLink.Show();
            }
            else
            {
                // The connection message takes priority. With neither a license nor a connection,
                // only the connection warning appears.
                if (IsConnection == false)
                {
                    MessageBox.Show("W programie Allegro Link nie wybrano żadnego połączenia z Subiektem, co powoduje problemy z wykorzystaniem modułu Paczkomaty, droga elektroniczna ePW i Allegro Fulfillment. Aby móc korzystać z tych funkcji należy najpierw skonfigurować połączenie z Subiektem lub wybrać jedno z dostępnych połączeń.", "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Program nie posiada ważnej licencji, więc nie ma możliwości wywołania programu Allegro Fulfillment", "Brak licencji", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
		
		/// <summary>
		/// Opens the parcel-locker window behind the same license and connection checks as the
		/// waybill command. The same connection warning takes priority.
		/// </summary>
		private void paczkiToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            bool IsConnection = checkAllegroConnection();
            if (IsLicense & IsConnection)
            {
                // The ERP connection with no timeout (GetConnStr(0)) and the program's database.
                // The company id is fixed at 0.
                a_paczka uLink = new a_paczka(GetConnStr(0), GetConnStr(ralrotroBD, 10), "subiekt2sklep", GetERPDatabase(), "subiekt2sklep", null)
                {
                    IdProgramu = GetProgram(),
                    IdUstawienia = SklepId,
                    uAllegro = uAllegro,
                    uProdukty = uProdukty,
                    evLog = this.evLog(),
                    IdFirmy = 0,
                    ErrorCmdLog = uProdukty.ErrorLogCmd,
                    MdiParent = this
                };
                uLink.Show();
            }
            else
            {
                if (IsConnection == false)
                {
                    MessageBox.Show("W programie Allegro Link nie wybrano żadnego połączenia z Subiektem, co powoduje problemy z wykorzystaniem modułu Paczkomaty, droga elektroniczna ePW i Allegro Fulfillment. Aby móc korzystać z tych funkcji należy najpierw skonfigurować połączenie z Subiektem lub wybrać jedno z dostępnych połączeń.", "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Program nie posiada ważnej licencji, więc nie ma możliwości wywołania programu Allegro Link - paczkomaty", "Brak licencji", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
		
		/// <summary>
		/// Opens the task scheduler with no license check. It works against the program's database
		/// and the current program id.
		/// </summary>
		private void harmonogramZadańToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Formatki.HarmonogramZadan.TaskScheduler uLink = new Formatki.HarmonogramZadan.TaskScheduler(GetConnStr(ralrotroBD, 10), GetProgram());
            uLink.MdiParent = this;
            uLink.evLog = this.evLog();
            uLink.SklepId = SklepId;
            uLink.Nowy = true; //czy programu ma tworzyc nowy wpis w harmonogramie
            uLink.uProdukty = uProdukty;
            uLink.uAllegro = uAllegro;
            uLink.Show();
        }
		
		/// <summary>
		/// Opens the license and web-service window with SQL credentials decrypted from
		/// DbConfigParameters. It also passes the application user's credentials, the source
		/// "subiekt2sklep" and Soft_ID 21.
		/// </summary>
		private void bWSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            valroDex.Connection.Configuration.IDbConnectionConfigurationParameters uConfig = new DbConfigParameters();
            firma_licencja uLink = new firma_licencja(GetConnStr(ralrotroBD, 10))
            {
                MdiParent = this,
                CmdUser = CryptoDES.Decrypt(uConfig.UserName),
                CmdPwd = CryptoDES.Decrypt(uConfig.Password),
                CmdDatabase = !string.IsNullOrWhiteSpace(uConfig.SecondDatabaseName) ? uConfig.SecondDatabaseName : uConfig.DatabaseName,
                CmdServer = uConfig.Server,
                CmdIsAuth = uConfig.IsWindowsAuthentication,
                CmdAppUser = CryptoDES.Decrypt(uConfig.AppUserName),
                CmdAppPwd = CryptoDES.Decrypt(uConfig.AppPassword),
                UpdateOrders = uProdukty.ZamUpdateBSW,
                DebugBSW = uProdukty.DebugBSW,
                HelpSubiekt = true,
                UstawieniaId = SklepId,
                ApplicationSource = "subiekt2sklep",
                ApplicationPath = Application.StartupPath,
                Soft_ID = 21,
                uLicencja = uLicencjaModule("subiekt2sklep"),
            };
            uLink.Show();
        }
		
		 /// <summary>
		 /// Opens the document history for the larger of the two download settings.
		 /// </summary>
		 private void tSMIHistoryDoc_Click(object sender, EventArgs e)
        {
            int docType = uProdukty.InvoiceDownload;
            // Takes the maximum of the two. For example, InvoiceDownload 0 and ReceiptDownload 2
            // give docType 2. Equal values keep InvoiceDownload.
            if (docType < uProdukty.ReceiptDownload) docType = uProdukty.ReceiptDownload;
            DocumentHistory uLink = new DocumentHistory(GetConnStr(ralrotroBD, 10), SklepId, docType);
            uLink.MdiParent = this;
            uLink.IsCheckFileBWS = IsCheckFileBWS;
            uLink.Show();
        }
		
		/// <summary>
		/// Opens order history for the shop and passes the ZamowieniaZPrzed setting, the BWS file
		/// flag and the web-service type.
		/// </summary>
		private void historiaZamówieńToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderHistory uLink = new OrderHistory(GetConnStr(ralrotroBD, 10), SklepId, uProdukty.ZamowieniaZPrzed);
            uLink.MdiParent = this;
            uLink.IsCheckFileBWS = IsCheckFileBWS;
            uLink.Webserwis = uWebserwis.typWebserwisu;
            uLink.evLog = this.evLog();
            uLink.Show();
        }
		
		/// <summary>
		/// Opens the blocking window with only the shop settings id and no connection string.
		/// </summary>
		private void tSMIBlock_Click(object sender, EventArgs e)
        {
            sklep_block_cs form = new sklep_block_cs();
            form.MdiParent = this;
            form.IdUstawienia = SklepId;
            form.Show();
        }
		
		/// <summary>
		/// Opens the packing window maximized. It gets the ERP and program connections, the API
		/// address, delivery settings, queries read from configuration and the current users.
		/// </summary>
		private void spakujToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            int idProgramu = GetProgram();
            string versionProgramNexo = string.Empty;
            // Only for program id 7 is the Nexo version prepared. For every other program an empty
            // string goes to GetURL.
            if (idProgramu == 7)
            {
                versionProgramNexo = PrzygotujProgramPodWersjeNexo(this.evLog());
            }
            // The first connection is the ERP database and the second is the program's own
            // database. OnlyOneConnection is passed through.
            s_spakuj_cs uLink = new s_spakuj_cs(GetConnStr(10), GetConnStr(ralrotroBD, 10), uProdukty.OnlyOneConnection);
            uLink.MdiParent = this;
            uLink.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(ralrotroBD, 10), uProdukty.ErrorLogCmd, this.evLog(), new int?(SklepId), uProdukty, versionProgramNexo);
            // Persists uProdukty straight after GetURL, which is handed that same object.
            uProdukty.Save();
            uLink.WindowState = FormWindowState.Maximized;
            uLink.evLog = this.evLog();
            uLink.uDeliveryMain = uDelivery;
            uLink.ERPDB = GetERPDatabase();
            uLink.Settings = uDelivery.Settings;
            uLink.Days = uDelivery.Days;
            uLink.DoNotPrintLabelWhenPacking = uDelivery.DoNotPrintLabelWhenPacking;
            uLink.ShowServices = uDelivery.ShowServices;
            uLink.Lokalizacja = uProdukty.ProduktyLokalizacja;

            // Both queries are read per program id, under the keys "DeliveryAddress" and
            // "FlagaParcel".
            uLink.QueryDeliveryAddress = lormeVan.Get.Query.ConfigurationManager.GetWartosc(GetProgram(), "DeliveryAddress");
            uLink.QueryFlag = lormeVan.Get.Query.ConfigurationManager.GetWartosc(GetProgram(), "FlagaParcel");

            uLink.UserID = uProdukty.Pracownik;
            // With no logged-in user the form gets a null id rather than a default number.
            if (Form1.EmoUser != null)
            {
                uLink.EmoUserID = Form1.EmoUser.Id;
            }
            else
            {
                uLink.EmoUserID = null;
            }

            uLink.IdUstawienia = SklepId;
            uLink.PackedFlagID = uProdukty.PackedFlagChange;
            // The user flag is fixed at 0, while the packed flag comes from the PackedFlagChange
            // setting.
            uLink.UserFlagID = 0;
            uLink.IdProgramu = GetProgram();
            uLink.Show();
        }
		
		/// <summary>
		/// Opens the shipments window. The API address is built from GetURL in the constructor
		/// call, with the same program 7 rule as packing.
		/// </summary>
		private void przeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int idProgramu = GetProgram();
            string versionProgramNexo = string.Empty;
            if (idProgramu == 7)
            {
                versionProgramNexo = PrzygotujProgramPodWersjeNexo(this.evLog());
            }
            a_przesylki uLink = new a_przesylki(new DbConfigParameters(), GetConnStr(10), GetConnStr(ralrotroBD, 10), "zlPrice", GetERPDatabase(), GetURL(GetERPDatabase(), GetConnStr(ralrotroBD, 10), uProdukty.ErrorLogCmd, this.evLog(), new int?(SklepId), uProdukty, versionProgramNexo), uProdukty.OnlyOneConnection);
            uLink.IdProgramu = GetProgram();
            if (Form1.EmoUser != null)
            {
                uLink.EmoUserID = Form1.EmoUser.Id;
            }
            else
            {
                uLink.EmoUserID = null;
            }
            // The item query is read for the window's own program id under the key
            // "PakowanieItem".
            uLink.QueryItem = lormeVan.Get.Query.ConfigurationManager.GetWartosc(uLink.IdProgramu, "PakowanieItem");
            uLink.EmoProgramName = "emoSubiekt2Sklep";

            uLink.UserID = uProdukty.Pracownik;
            uLink.IdUstawienia = SklepId;
            // The company id is fixed at 0, as in the parcel-locker window.
            uLink.IdFirmy = 0;
            uLink.MdiParent = this;
            uLink.evLog = this.evLog();
            uLink.uAllegro = uAllegro;
            uLink.uProdukty = uProdukty;
            // The window opens with an empty auction selection.
            uLink.WybranaAukcja = string.Empty;
            uLink.Show();
        }
		
		/// <summary>
		/// Opens the queue window whether or not the module is licensed. Without a license for
		/// module 21 it runs with IsDemo set.
		/// </summary>
		private void kolejkaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResultLicense uRes = SprawdzLicencjeModule("subiekt2sklep", 21);
            Queues_cs uLink = new Queues_cs();
            uLink.IdUstawienia = SklepId;
            uLink.IsDemo = !uRes.IsLicense;
            uLink.evLog = this.evLog();
            uLink.MdiParent = this;
            uLink.Show();
        }
		
		/// <summary>
		/// Opens the program sessions window, filtered only by the shop settings id.
		/// </summary>
		private void sesjeProgramuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fSession_cs uLink = new fSession_cs();
            uLink.IdUstawienia = SklepId;
            uLink.MdiParent = this;
            uLink.Show();
        }
		
		/// <summary>
		/// Opens the order-status sending window on the program's database for this shop.
		/// </summary>
		private void statusyZamówieńToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fSendStatus uLink = new fSendStatus(GetConnStr(ralrotroBD, 10));
            uLink.IdUstawienia = SklepId;
            uLink.MdiParent = this;
            uLink.evLog = this.evLog();
            uLink.Show();
        }
		
		private void autoToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // The program's database (the rules) and the ERP database.
            f_automatic_actions uLink = new f_automatic_actions(GetConnStr(ralrotroBD, 10), GetConnStr(10));
            // Both the shop id and the program id are set before Show, so the window knows which
            // rules to load.
            uLink.IdUstawienia = SklepId;
            uLink.IdProgramu = GetProgram();
            uLink.MdiParent = this;
            uLink.evLog = this.evLog();
            uLink.Show();
        }
		
		/// <summary>
		/// Opens the label window. It builds the API address with the program 7 rule and then saves
		/// uProdukty, as in the packing command.
		/// </summary>
		private void etykietyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int idProgramu = GetProgram();
            string versionProgramNexo = string.Empty;
            if (idProgramu == 7)
            {
                versionProgramNexo = PrzygotujProgramPodWersjeNexo(this.evLog());
            }
            f_etykiety uLink = new f_etykiety(GetConnStr(10), GetConnStr(ralrotroBD, 10));
            uLink.IdUstawienia = SklepId;
            uLink.IdProgramu = GetProgram();
            uLink.UrlAPI = GetURL(GetERPDatabase(), GetConnStr(ralrotroBD, 10), uProdukty.ErrorLogCmd, this.evLog(), new int?(SklepId), uProdukty, versionProgramNexo);
            uProdukty.Save();
            uLink.uProdukty = uProdukty;
            uLink.evLog = this.evLog();
            uLink.MdiParent = this;
            uLink.Show();
        }
		
		private void sklepowyCacheToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the shop cache view for this shop from the program's database.
            ShopCache uLink = new ShopCache(GetConnStr(ralrotroBD, 10), SklepId);
            uLink.evLog = this.evLog();
            uLink.MdiParent = this;
            uLink.Show();
        }
		
		private void informacjaOProduktachWSklepirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the shop product information view for this shop from the program's database.
            ShopProducts uLink = new ShopProducts(GetConnStr(ralrotroBD, 10), SklepId);
            uLink.evLog = this.evLog();
            uLink.MdiParent = this;
            uLink.Show();
        }
		
		/// <summary>
		/// Opens the same license window as the BWS command but as source "emoSubiekt2Sklep" with
		/// Soft_ID 7. It does not pass the application user's credentials.
		/// </summary>
		private void sklepToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            valroDex.Connection.Configuration.IDbConnectionConfigurationParameters uConfig = new DbConfigParameters();
            firma_licencja uLink = new firma_licencja(GetConnStr(ralrotroBD, 10))
            {
                MdiParent = this,
                CmdUser = CryptoDES.Decrypt(uConfig.UserName),
                CmdPwd = CryptoDES.Decrypt(uConfig.Password),
                CmdDatabase = !string.IsNullOrWhiteSpace(uConfig.SecondDatabaseName) ? uConfig.SecondDatabaseName : uConfig.DatabaseName,
                CmdServer = uConfig.Server,
                CmdIsAuth = uConfig.IsWindowsAuthentication,
                UpdateOrders = uProdukty.ZamUpdateBSW,
                DebugBSW = uProdukty.DebugBSW,
                HelpSubiekt = true,
                UstawieniaId = SklepId,
                ApplicationSource = "emoSubiekt2Sklep",
                ApplicationPath = Application.StartupPath,
                Soft_ID = 7,
                uLicencja = uLicencjaModule("subiekt2sklep"),
            };
            uLink.Show();
        }

        /// <summary>
        /// Zwraca obrazek na podstawie wskazanego marketplace'a
        /// </summary>
        /// <param name="typ">typ modułu marketplace</param>
        /// <returns></returns>
        public Image GetImageMarketPlace(int typ)
        {
            // Type numbers without a case, such as 6, 7, 12 or any other value, leave this null.
            // Callers must cope with a missing image.
            Image outputImage = null;
            switch (typ)
            {
                case 1:
                    outputImage = Properties.Resources.Ceneo.ToBitmap();
                    break;
                case 2:
                    outputImage = Properties.Resources.erli.ToBitmap();
                    break;
                case 3:
                    // The empik resource goes through ImageConverter.ConvertFrom and a cast to
                    // Bitmap rather than ToBitmap.
                    outputImage = (Bitmap)(new ImageConverter().ConvertFrom(Properties.Resources.empik));
                    break;
                case 4:
                    outputImage = Properties.Resources.BRW.ToBitmap();
                    break;
                case 5:
                    outputImage = Properties.Resources.Hebe.ToBitmap();
                    break;
                case 8:
                    outputImage = Properties.Resources.Castorama.ToBitmap();
                    break;
                case 9:
                    outputImage = Properties.Resources.BOL.ToBitmap();
                    break;
                case 10:
                    outputImage = Properties.Resources.Leroy.ToBitmap();
                    break;
                case 11:
                    outputImage = Properties.Resources.ebay.ToBitmap();
                    break;
                case 13:
                    // This resource is returned as it is, without conversion.
                    outputImage = Properties.Resources.InPostFresh;
                    break;
            }
            return outputImage;
        }
    }
}
