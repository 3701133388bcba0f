/*
 * These are the main MDI window's handlers for the parcel, document and program-management menus.
 * Most handlers first pass a licence gate, either CheckLicense().IsLicense or the IsLicense field
 * combined with checkWebConnection(). They then build a child window, fill its properties from the
 * form's shared uDelivery, uProdukty, SklepId, EmoUser and per-program configuration values, set
 * this form as MdiParent and show it; when the gate fails they show a warning box instead. The
 * waybill and document handlers also pick location query text from uProdukty.ProduktyLokalizacja,
 * depending on the program number from GetProgram(). getPath builds a folder under common
 * application data and creates it if needed, and IsDemo combines two module-licence checks into
 * one flag.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using lormeVan.Get.Query;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using valroDex.Connection.Configuration;
using subiekt2sklep.model;
using Microsoft.Win32.TaskScheduler;
using System.Web.Script.Serialization;
using System.Windows.Forms.VisualStyles;
using System.Reflection;
using bralaVik.Helpers;
using emoToolKit.Parcel.Formatki;
using subiekt2sklep.Formatki.Subiekt;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        #region 1.1 Zdarzenia Form

        private void Bw_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        #endregion !Zdarzenia Form

        #region 1.2 Metody getPath - Pobiera nazwa projektu, ścieżkę wraz z nazwą projektu + podkatalog jako pole

        /// <summary>
        /// Returns a folder path under the machine-wide common application data directory, built
        /// from the entry assembly's name and podkatalog, and creates the folder first when it is
        /// absent. Because it checks for the folder before creating it, repeated calls return the
        /// same path without error.
        /// </summary>
        string getPath(string podkatalog)
        {
            // An assembly FullName lists the simple name followed by version, culture and key
            // fields; element [0] of the split is the text before the first occurrence of the
            // given separator, or the whole name if the separator does not occur.
            String projectName = Assembly.GetEntryAssembly().FullName.Split(Convert.ToChar(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-901068634 ^ -901059176)))[0];
            // String.Format receives the common application data folder and the trimmed project
            // name as arguments 0 and 1; the result is then followed by another fixed string and
            // podkatalog, joined by plain concatenation.
            String path = String.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(19939790 ^ 19929682), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),projectName.Trim()) + SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-3362705 ^ -3347693)+ podkatalog;

            if (!Directory.Exists(path))
            {
                // CreateDirectory also creates every missing parent folder, so the first call on a
                // fresh machine builds the whole chain in one step.
                Directory.CreateDirectory(path);
            }


            return path;
        }

        #endregion

        #region 1.3.2 ChildrenShipping_Click - Open Parcel/Formatki/spedytorzy_cs

        /// <summary>
        /// Opens a spedytorzy_cs window for the shipping menu item that raised the click. The
        /// item's Key is passed to the window as a string, and its RecordId goes into a new
        /// Delivery helper. Any exception, including a failed cast of sender, is caught and written
        /// to the event log, so a failure leaves no window open and shows no dialog.
        /// </summary>
        private void ChildrenShipping_Click(object sender, EventArgs e)
        {
            try
            {
                // This works only when the handler is attached to EmoShippingTSMI items; any other
                // sender throws InvalidCastException, which is handled by the catch below.
                EmoShippingTSMI tsmi = (EmoShippingTSMI)sender;

                subiekt2sklep.Formatki.Przesylki.spedytorzy_cs frmNew = new subiekt2sklep.Formatki.Przesylki.spedytorzy_cs(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1014335870 >> 4 ^ -63389954), 10));
                frmNew.MdiParent = (Form)this;
                frmNew.Key = tsmi.Key.ToString();
                // A separate Delivery object is built for this window from SklepId and the item's
                // RecordId, while the debug flag on the next lines still comes from this form's
                // own uDelivery.
                frmNew.uDelivery = new bralaVik.Rejestry.Helpers.Delivery(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(667917889 ^ 667912151), 10), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1965716915 ^ -1965714453), SklepId, tsmi.RecordId);
                frmNew.evLog = this.evLog();
                frmNew.EnableDebug = uDelivery.EnableDebug;
                frmNew.Show();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, with error severity; the stack trace is
                // not kept.
                this.evLog().WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1058333374 ^ -1058299337) + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }

        #endregion 




        #region 1.3.12 Listy przewozowe tools popup events

        /// <summary>
        /// The parent item reacts only when it has no child items, by showing an information box.
        /// When children exist, the click does nothing here and selection happens through the
        /// dropdown.
        /// </summary>
        private void tSMIShippingList_Click(object sender, EventArgs e)
        {
            if (tSMIShippingList.DropDownItems.Count == 0)
            {
                MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~958252065 ^ -958233554), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1328130414 ^ 1328137220), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the MyShipping window after the licence check. It gets two connection strings,
        /// SklepId, two query texts read from configuration for the current program, and this
        /// form's uDelivery. Without a licence, a warning box is shown instead.
        /// </summary>
        private void tSMITShippingAccount_Click(object sender, EventArgs e)
        {
            if (CheckLicense().IsLicense)
            {
                emoToolKit.Parcel.Formatki.MyShipping frmNew = new emoToolKit.Parcel.Formatki.MyShipping(GetConnStr(10), GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1575455216 ^ -1575456890), 10), SklepId);
                frmNew.MdiParent = (Form)this;
                frmNew.QueryFlag = ConfigurationManager.GetWartosc(GetProgram(), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1587929863 + -342989866) ^ -1930936251));
                frmNew.QueryShipping = ConfigurationManager.GetWartosc(GetProgram(), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -638974222));
                frmNew.EmoProgramName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2030507795 ^ 2030505653);
                frmNew.uDeliveryMain = uDelivery;
                frmNew.evLog = this.evLog();
                // The handler is subscribed before Show, so the MyShippings refresh runs however
                // the window is closed.
                frmNew.FormClosed += OknoShipping_FormClosed;
                frmNew.Show();
            }
            else
            {
                MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1664389783 ^ -1664416037), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1149916922 ^ 1149909666), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Reloads MyShippings through SetMyShipping for the current SklepId, so the list held by
        /// this form reflects the database state after the MyShipping window has closed.
        /// </summary>
        private void OknoShipping_FormClosed(Object sender, FormClosedEventArgs e)
        {
            MyShippings = SetMyShipping(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1639282212 + -1865681284) ^ 790010318), 10), SklepId);
        }
#endregion 

#region 1.3.16 Oblsuga Menu kontekstowego Zarządzanie Programem

        /// <summary>
        /// Opens szablony_cs with GetConnStr(10) and a second, keyed connection string. The window
        /// gets the application version, SklepId as IdUstawienia, this form's uDelivery and
        /// uDelivery.Settings. It is shown only when CheckLicense reports a licence.
        /// </summary>
        private void szalonyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckLicense().IsLicense)
            {
                String _connectionString = GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371333287 ^ 371327281), 10);
                subiekt2sklep.Formatki.Przesylki.szablony_cs frmNew = new subiekt2sklep.Formatki.Przesylki.szablony_cs(GetConnStr(10), _connectionString);
                frmNew.MdiParent = (Form)this;
                frmNew.EmoAppVersion = GetAppVersion();
                frmNew.IdUstawienia = SklepId;
                frmNew.uDeliveryMain = uDelivery;
                frmNew.Settings = uDelivery.Settings;
                frmNew.EmoProgramName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1301142372 ^ 1301136066);
                frmNew.evLog = this.evLog();
                frmNew.Show();
            }
            else
            {
                MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1110435163 >> 1 ^ 555194655), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1647623254 >> 5 ^ -51497403), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Opens config_cs with the keyed connection string, GetConnStr(10), the ERP database from
        /// GetERPDatabase, SklepId and the program number. Its flag query is read from
        /// configuration for that same program number. It is shown only when CheckLicense reports a
        /// licence.
        /// </summary>
        private void konfiguracjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckLicense().IsLicense)
            {
                String _connectionString = GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1031829073), 10);

                subiekt2sklep.Formatki.Przesylki.config_cs frmNew = new subiekt2sklep.Formatki.Przesylki.config_cs(_connectionString, GetConnStr(10), GetERPDatabase(), SklepId, GetProgram());
                frmNew.MdiParent = (Form)this;
                frmNew.QueryFlag = ConfigurationManager.GetWartosc(GetProgram(), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2062675021 ^ 2062634371));

                frmNew.uDelivery = uDelivery;
                frmNew.evLog = this.evLog();
                frmNew.Show();
            }
            else
            {
                MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371333287 ^ 371356437), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2057204463 ^ -2057182903), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

#endregion

#region 1.3.20 Sprawdzanie wersji demo

        /// <summary>
        /// Starts from true (demo) and returns false only when both conditions hold: the Webserwis
        /// of uLicencja equals that of uLicencjaModule(rejestry), and
        /// SprawdzLicencjeModule(rejestry, soft) reports IsLicense. SprawdzLicencjeModule is called
        /// even when the Webserwis values differ. For example, matching Webserwis with IsLicense
        /// false still returns true.
        /// </summary>
        public bool IsDemo(String rejestry, Int32 soft)
        {
            Boolean result = true;                        
            bool wsDelivery = (uLicencja.Webserwis == uLicencjaModule(rejestry).Webserwis) ? true : false;
            ResultLicense resultLicense = SprawdzLicencjeModule(rejestry, soft);
            
            if (wsDelivery && resultLicense.IsLicense==true) 
            {
                result = false;
            }

            return result;
        }

        
#endregion

#region 1.3.17 Oblsuga Menu kontekstowego Zarządzanie Dokumentami
/// <summary>
/// Opens the WayBill_cs window after the licence check. For program 7 it first calls
/// PrzygotujProgramPodWersjeNexo and passes the result into GetURL as wersjaNexoObecna. It offers
/// the logged-in user's ComputerId through a Yes/No prompt, then sets the location query pair and
/// the per-program query texts before showing the window.
/// </summary>
private void listyPrzewozoweToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (CheckLicense().IsLicense)
            {
#region Definicje

                // The program number is read once here and reused below; the values 2 and 7 choose
                // the location branch, and 7 also triggers the Nexo preparation.
                Int32 program = GetProgram();

                // Each window gets its own fresh DbConfigParameters instance.
                IDbConnectionConfigurationParameters configParams = new DbConfigParameters();

#endregion

#region 1.3.17.2 Tworzenie obiektu formatki WayBill_cs

                String _connectionString = string.Empty;

                // For every program other than 7, wersjaNexoObecna stays string.Empty.
                if (program == 7) {
                    _connectionString = PrzygotujProgramPodWersjeNexo(evLog());
                }

                // The GetURL result is built from the ERP database, a keyed connection string,
                // uProdukty.ErrorLogCmd, the event log, SklepId, uProdukty and the Nexo value.
                // uProdukty.OnlyOneConnection is passed as the last constructor argument.
                emoToolKit.Parcel.Formatki.WayBill_cs frmNew = new emoToolKit.Parcel.Formatki.WayBill_cs(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1799170984 ^ 1799172670), 10), GetConnStr(10), GetERPDatabase(), configParams, GetURL(GetERPDatabase(), GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1014335870 >> 4 ^ -63389954), 10), uProdukty.ErrorLogCmd, evLog(), SklepId, this.uProdukty, wersjaNexoObecna: _connectionString), uProdukty.OnlyOneConnection)
                {
                    MdiParent = (Form)this,
                    EmoAppVersion = GetAppVersion()
                };
                
                // EmoUserID is set only when a user is logged in; otherwise it keeps the window's
                // default.
                if (EmoUser != null)
                {
                    frmNew.EmoUserID = EmoUser.Id;
                }                

                // ComputerId is copied only when a user exists, the ComputerId is non-empty, and
                // the user answers Yes to the prompt, whose text wraps that ComputerId.
                if (EmoUser != null && !string.IsNullOrEmpty(EmoUser.ComputerId))
                {
                    if (MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-986062092 - 2144366540) ^ 1164555156) + EmoUser.ComputerId + SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-373318195 >> 4 ^ -23381708), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(47084210 ^ 47100804), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        frmNew.ComputerId = EmoUser.ComputerId;
                }

                // QueryLocating starts empty and QueryLocation starts from a fixed text. Both keep
                // these starting values when ProduktyLokalizacja is null, empty, or equal to the
                // compared string.
                String QueryLocating = "";
                String QueryLocation = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(479273570)) ^ -479322934);

                if (!String.IsNullOrEmpty(uProdukty.ProduktyLokalizacja) && uProdukty.ProduktyLokalizacja != SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243617427)){

                    // For programs 2 and 7, two markers are tested in order and the first match
                    // wins. If neither marker is found, both starting values remain, unlike the
                    // else branch.
                    if(program==2 || program == 7)
                    {

                        if (uProdukty.ProduktyLokalizacja.Contains(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1031843483))){
                            QueryLocating = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1301142372 ^ 1301092864);
                            QueryLocation = uProdukty.ProduktyLokalizacja;
                        }
                        else if (uProdukty.ProduktyLokalizacja.Contains(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(494219764 + 174255927) ^ 668525373))){
                            QueryLocating = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-522037702 + -1150407497) ^ -1672462127);
                            QueryLocation = uProdukty.ProduktyLokalizacja;
                        }
                    }else{
                        // For every other program only one marker is tested; a match sets both
                        // values.
                        if (uProdukty.ProduktyLokalizacja.Contains(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-267271448)) ^ 267321336)))
                        {                            
                            QueryLocation = uProdukty.ProduktyLokalizacja;
                            QueryLocating = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1199695868 ^ 1199645968);
                        }
                        else {
                            // Without that marker, ProduktyLokalizacja still becomes
                            // QueryLocation, while QueryLocating stays empty.
                            QueryLocation = uProdukty.ProduktyLokalizacja;
                        }
                    }
                }

                frmNew.IdProgramu = program;
                frmNew.ErrorLogCmd = uProdukty.ErrorLogCmd;
                frmNew.UserID = uProdukty.Pracownik;
                frmNew.uDeliveryMain = uDelivery;
                frmNew.EmoProgramName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-89649965 << 2 ^ -358602006);
                frmNew.Settings = uDelivery.Settings;

                frmNew.IdUstawienia = SklepId;
                
                frmNew.PolePaczki = uProdukty.PolePaczki;                
                frmNew.PoleSpedytor = uProdukty.PoleSpedytor;
                // Query texts are read with ConfigurationManager.GetWartosc keyed by the program
                // number, so each program gets its own configured text.
                frmNew.QueryFlag = ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2062675021 ^ 2062634371));
                frmNew.QueryPakowanieItem = ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-128517176 - 580827904) ^ -709328058));

                // When uDelivery.ShowImage is false, the item join is empty and the item field
                // gets a fixed string instead of the configured one.
                frmNew.QueryPakowanieItemJoin = (uDelivery.ShowImage) ? ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~987773777 ^ -987822334)) : string.Empty;
                frmNew.QueryPakowanieItemField = (uDelivery.ShowImage) ? ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1008662170 ^ -1008612680)) : SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2022283329 ^ 2022267795);
                // This pair carries the result of the location selection above.
                frmNew.QueryPakowanieLocation = QueryLocation;
                frmNew.QueryPakowanieLocationJoin = QueryLocating;
                frmNew.evLog = this.evLog();
                frmNew.Show();
#endregion
            }
            else
            {
                MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1470338461)) ^ 1470365231), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1031799711), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the Orders_cs window. It mirrors the waybill handler, but passes GetConnStr(10) as
        /// the first constructor argument and the keyed string second. It also takes order IDs from
        /// the command-line parameters, the delivery address option and a demo flag, and copies
        /// more of the user's settings. It is shown only when CheckLicense reports a licence.
        /// </summary>
        private void dokumentyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckLicense().IsLicense)
            {
                #region Definicje

                Int32 program = GetProgram();

                IDbConnectionConfigurationParameters configParams = new DbConfigParameters();

                #endregion

                #region 1.3.17.2 Tworzenie obiektu formatki Orders_cs

                String _connectionString = string.Empty;

                if (program == 7) {
                    // As in the waybill handler, only program 7 prepares a Nexo value; other
                    // programs pass string.Empty.
                    _connectionString = PrzygotujProgramPodWersjeNexo(evLog());
                }

                subiekt2sklep.Formatki.Przesylki.Orders_cs frmNew = new subiekt2sklep.Formatki.Przesylki.Orders_cs(GetConnStr(10), GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-964981894 ^ -964979988), 10), GetERPDatabase(), configParams, GetURL(GetERPDatabase(), GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2022283329 ^ 2022277591), 10), uProdukty.ErrorLogCmd, evLog(), SklepId, this.uProdukty, wersjaNexoObecna: _connectionString), uProdukty.OnlyOneConnection)
                {
                    MdiParent = (Form)this,
                    OrderIDs = parametryLiniiPolecen.OneOrderIDs,
                    AdresDostawyzKontrahenta = this.uProdukty.AdresDostawyzKontrahenta,
                    // Without the module licence the window works in demo mode (its daily shipment limit).
                    IsDemo = this.IsDemo(LicencjaModule, 21)
                };

                // With a logged-in user, the window gets the user's flag, printer, printer type
                // and address-editing permission. Without one, only EmoUserID is set, explicitly
                // to null.
                if (EmoUser != null)
                {
                    frmNew.EmoUserID = EmoUser.Id;
                    frmNew.MyFlagId = EmoUser.FlagID;
                    frmNew.UserPrinter = EmoUser.Printer;
                    frmNew.UserTypePrinter = EmoUser.TypePrinter;
                    frmNew.UserIsAddressEditable = EmoUser.IsAddressEditable;
                }
                else
                {
                    frmNew.EmoUserID = null;
                }

                // This location selection follows the same rules as the waybill handler: markers
                // for programs 2 and 7, a single marker for the rest, and defaults kept when
                // nothing is configured.
                String QueryLocating = "";
                String QueryLocation = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(665895765 ^ 665846273);

                if (!String.IsNullOrEmpty(uProdukty.ProduktyLokalizacja) && uProdukty.ProduktyLokalizacja != SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(19939790 ^ 19946296))
                {

                    if (program == 2 || program == 7)
                    {

                        if (uProdukty.ProduktyLokalizacja.Contains(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-270990801 >> 4 ^ -16952962)))
                        {
                            QueryLocating = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1765373311 ^ -1765389339);
                            QueryLocation = uProdukty.ProduktyLokalizacja;
                        }
                        else if (uProdukty.ProduktyLokalizacja.Contains(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-307871380 - 617890515) ^ -925811569)))
                        {
                            QueryLocating = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243635781);
                            QueryLocation = uProdukty.ProduktyLokalizacja;
                        }
                    }
                    else
                    {
                        if (uProdukty.ProduktyLokalizacja.Contains(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1696671346 >> 6 ^ -26494586)))
                        {
                            QueryLocation = uProdukty.ProduktyLokalizacja;
                            QueryLocating = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-172774076)) ^ 172789840);
                        }
                        else
                        {
                            QueryLocation = uProdukty.ProduktyLokalizacja;
                        }
                    }
                }

                frmNew.IsCheckFileBWS = IsCheckFileBWS;
                // UserBSW is read from the module licence that uLicencjaModule returns for the
                // given key.
                frmNew.UserBSW = uLicencjaModule(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-416782171 << 4 ^ 1921431696)).User;
                frmNew.EmoAppVersion = GetAppVersion();
                frmNew.uDeliveryMain = uDelivery;
                frmNew.UserID = uProdukty.Pracownik;
                frmNew.Settings = uDelivery.Settings;
                frmNew.EmoProgramName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(786017094 + 1356311119) ^ 2142325811);
                frmNew.QueryCreatingParcel = ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(479273570)) ^ -479323752));
                frmNew.QueryPakowanieItem = ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2022283329 ^ 2022267855));
                // When uDelivery.ShowImage is false, the join is empty and the item field is
                // fixed, the same as for the waybill window.
                frmNew.QueryPakowanieItemJoin = (uDelivery.ShowImage) ? ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062592594)) : string.Empty;
                frmNew.QueryPakowanieItemField = (uDelivery.ShowImage) ? ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-89649965 << 2 ^ -358551406)) : SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(974508747 ^ 974459161);
                frmNew.QueryPakowanieLocation = QueryLocation;
                frmNew.QueryPakowanieLocationJoin = QueryLocating;
                frmNew.QueryDeliveryAddress = ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(494219764 + 174255927) ^ 668525837));
                frmNew.QueryFlag = ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-157748136 << 3 ^ -1262025970));
                // Days is copied from uDelivery, and IdProgramu reads GetProgram again rather than
                // reusing the local program value.
                frmNew.Days = uDelivery.Days;
                frmNew.IdProgramu = GetProgram();
                frmNew.IdUstawienia = SklepId;
                frmNew.uDeliveryMain = uDelivery;
                frmNew.PolePaczki = uProdukty.PolePaczki;
                frmNew.PoleSpedytor = uProdukty.PoleSpedytor;
                frmNew.evLog = this.evLog();
                frmNew.Show();
#endregion
            }
            else
            {
                MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-927900915 ^ -927911745), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1110435163 >> 1 ^ 555196149), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }        

        /// <summary>
        /// Opens MainWindowView modally with a keyed connection string. Any exception is written to
        /// the event log with only its message.
        /// </summary>
        private void noweOpisyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                AllegroDescriptionEditor.Views.MainWindowView frmNew = new AllegroDescriptionEditor.Views.MainWindowView();
                // MainWindowView is passed to ElementHost.EnableModelessKeyboardInterop, the WPF
                // interop helper that forwards keyboard messages from the Windows Forms message
                // loop to a WPF window.
                System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(frmNew);
                frmNew.ConnStr = GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1203989195 ^ -1203991389), 10);
                frmNew.ShowDialog();
            }
            catch (Exception ex)
            {
                this.evLog().WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-551948499 + 1225660693) ^ 673762314) + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }

        }

        /// <summary>
        /// Opens the erp_powiazane window when both the IsLicense field and checkWebConnection()
        /// are true. Name and symbol column names come from uProdukty; empty values get a default
        /// that differs between program 1 and all other programs. When the window is not opened,
        /// the warning explains which check failed.
        /// </summary>
        private void powiazaneToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The web connection is checked before the licence flag, so the check runs on every
            // click, even without a licence.
            Boolean websync = checkWebConnection();
            if (IsLicense & websync)
            {
                string KolumnaSymbol = string.Empty;

#region Definicje
                Int32 program = GetProgram();

                String KolumnaNazwa = uProdukty.SklepNazwaProduktu;
                // MagDoSklepu is passed to the window as text.
                String MagazynId = uProdukty.MagDoSklepu.ToString();
                
                // Program 1 gets its own default column names; every other program shares a second
                // pair. Configured values always take precedence over these defaults.
                if (program == 1)
                {
                    if (string.IsNullOrEmpty(KolumnaNazwa))
                    {
                        KolumnaNazwa = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1696788732 ^ -1696740475);
                    }

                    KolumnaSymbol = uProdukty.SklepSymbolProduktu;
                    if (string.IsNullOrEmpty(KolumnaSymbol))
                    {
                        KolumnaSymbol = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1150225528 ^ -1150273774);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(KolumnaNazwa))
                    {
                        KolumnaNazwa = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-581087143 ^ -581069591);
                    }

                    KolumnaSymbol = uProdukty.SklepSymbolProduktu;
                    if (string.IsNullOrEmpty(KolumnaSymbol))
                    {
                        KolumnaSymbol = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1144847149 + -198773978) ^ -1343671481);
                    }
                }

                // The window receives the connection strings, the event log, uWebserwis,
                // uProdukty, SklepId, the program number, the warehouse id and the column names
                // chosen above.
                emoToolKit.formatki.erp_powiazane frmNew = new emoToolKit.formatki.erp_powiazane(GetConnStr(10), GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-84496049 ^ -84498215), 10));
                frmNew.evLog = this.evLog();

                frmNew.EmoBaza = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1110435163 >> 1 ^ 555215675);

                frmNew.Webserwis = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-34411985 ^ -34459935);

                frmNew.uWebserwis = uWebserwis;
                frmNew.uProdukty = this.uProdukty;

                frmNew.App = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243617219);
                frmNew.SklepId = SklepId;

                frmNew.MdiParent = (Form)this;

                frmNew.KolumnaNazwa = KolumnaNazwa;
                frmNew.KolumnaSymbol = KolumnaSymbol;

                frmNew.Program = program;

                frmNew.MagazynId = MagazynId;

                // Four query texts for export, symbol, display and insert are read for this
                // program number.
                frmNew.QueryEksport = ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1841174954 + -2054088020) ^ 399754750));
                frmNew.QuerySymbol = ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1110435163 >> 1 ^ 555169719));
                frmNew.QueryShow = ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-267271448)) ^ 267319332));
                frmNew.QueryInsert = ConfigurationManager.GetWartosc(program, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371107984 ^ 371092938));

                frmNew.Show();

#endregion
            }
            else
            {
                // When both checks fail, only the web-connection warning is shown; the licence
                // warning appears only when the connection succeeded.
                if (!websync)
                {
                    MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-307871380 - 617890515) ^ -925789469), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1497657066 << 5 ^ -680374358), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-307871380 - 617890515) ^ -925788885), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-951040804 ^ 951048059), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens s_cechy_grupuj with a keyed connection string, SklepId, the program number and
        /// uProdukty. It uses the same licence-and-connection gate and the same choice of warning
        /// as the linked-products handler.
        /// </summary>
        private void grupujParametryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Boolean websync = checkWebConnection();
            if (IsLicense & websync)
            {
                s_cechy_grupuj frmNew = new s_cechy_grupuj(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(328089985 ^ 328095767), 10));
                frmNew.MdiParent = (Form)this;

                frmNew.IdUstawienia = SklepId;

                frmNew.evLog = this.evLog();
                frmNew.IdProgramu = GetProgram();
                frmNew.uProdukty = uProdukty;

                frmNew.Show();
            }
            else
            {
                if (!websync)
                {
                    MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1007504707 ^ 1007493433), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2022283329 ^ 2022307115), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1581932733 ^ -1581910800), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(479273570)) ^ -479284794), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
        }
        #endregion
    }
}
