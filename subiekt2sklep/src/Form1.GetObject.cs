/*
 * Builds the marketplace and shipping submenus of the main MDI form from active database records,
 * and opens the connection and order windows for the entry the user picks. SetMyPlaces reads
 * active marketplace rows for one settings id and matches each to TypesMarketPlace by type id. For
 * each match it adds one EmoTSMI to each of four menus, carrying the type's name, id, URL, sandbox
 * URL and the row's record id; callers such as the close handler store the result in MyPlaces. The
 * handlers of the connection and orders menu items add entries from that cached MyPlaces list that
 * their dropdown lacks, matched by RecordId, once the license check passes. The child click
 * handlers read those values back from the sender to build Webserwis/Produkty helpers and show
 * sklep_http or sklep_zam as MDI children, and the orders window is further shaped by command-line
 * parameters.
 */
using static allegro_api.Formatki.fMarketPlace;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry;
using bralaVik.Rejestry.Helpers;
using lormeVan;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace subiekt2sklep
{
    public partial class Form1
    {
        /// <summary>
        /// Returns the active rows whose Settings equals settings and rebuilds the menus as a side
        /// effect. A row whose TypeMarketPlace matches no entry in TypesMarketPlace stays in the
        /// returned list but gets no menu items. On any exception the error is logged and the
        /// method returns whatever myPlaces held at that point: empty if the query failed, or all
        /// rows if the failure came while the menus were being filled, leaving them partly built.
        /// </summary>
        public List<MarketPlace> SetMyPlaces(string connStrEmo, int settings)
        {
            var myPlaces = new List<MarketPlace>();
            try
            {
                // All four menus are cleared first, so calling this again, as the close handler
                // does, does not duplicate entries.
                tSMIMarketPlaceConnection.DropDownItems.Clear();
                tSMIMarketPlaceProducts.DropDownItems.Clear();
                tSMIMarketPlaceOrder.DropDownItems.Clear();
                tSMIMarketPlaceConfig.DropDownItems.Clear();
                // Fixed first orders entry with MarketPlaceId 0 and RecordId left unset;
                // tSMIMarketPlaceOrder_Click looks for MarketPlaceId 0 to avoid adding a second
                // default entry, and MarketPlaceChildren_OrderClick passes all of MyPlaces when
                // RecordId is 0.
                var tsmi = new EmoTSMI(
                    "Skonfiguruj integracje z marketplace")
                {
                    MarketPlaceId = 0,
                    Image = (Properties.Resources.orders.ToBitmap())
                };
                tsmi.Click += MarketPlaceChildren_OrderClick;
                tSMIMarketPlaceOrder.DropDownItems.Add(tsmi);
                // The context is disposed when the block ends; ToList below materializes the rows
                // before that happens.
                using (var m = new ralrotro(connStrEmo))
                {

                    var marketplaces = from d in m.MarketPlaces
                                       where d.Active == true && d.Settings == settings
                                       select d;

                    myPlaces = marketplaces.ToList();
                    foreach (var item in myPlaces)
                    {
                        var MarketPlaceName = string.Empty;
                        // FirstOrDefault yields null for a type id that TypesMarketPlace does not
                        // know, which skips the row.
                        var curMarketPlace = TypesMarketPlace.
                                                Where(f => f.Id == item.TypeMarketPlace)
                                                    .FirstOrDefault();
                        if (curMarketPlace != null)
                        {
                            MarketPlaceName = curMarketPlace.Name;
                            //Panel obszaru
                            tsmi = new EmoTSMI(
                                $"{item.Name} {MarketPlaceName}."
                                );
                            tsmi.Image = GetImageMarketPlace(curMarketPlace.Id);
                            tsmi.MarketPlace = curMarketPlace.Name;
                            tsmi.MarketPlaceId = curMarketPlace.Id;
                            tsmi.MarketPlaceUrl = curMarketPlace.Url;
                            tsmi.SandboxUrl = curMarketPlace.SandBox;
                            tsmi.RecordId = item.Id;
                            tsmi.Click += MarketPlaceChildrenConnection_Click;
                            tSMIMarketPlaceConnection.DropDownItems.Add(tsmi);
                            //Produkty
                            tsmi = new EmoTSMI(
                               $"{item.Name} {MarketPlaceName}.");
                            tsmi.Image = GetImageMarketPlace(curMarketPlace.Id);
                            tsmi.MarketPlace = curMarketPlace.Name;
                            tsmi.MarketPlaceId = curMarketPlace.Id;
                            tsmi.MarketPlaceUrl = curMarketPlace.Url;
                            tsmi.SandboxUrl = curMarketPlace.SandBox;
                            tsmi.RecordId = item.Id;
                            tsmi.Click += MarketPlaceChildren_ClickProduct;
                            tSMIMarketPlaceProducts.DropDownItems.Add(tsmi);
                            //Konfiguracja
                            tsmi = new EmoTSMI(
                                $"{item.Name} {MarketPlaceName}.");
                            tsmi.Image = GetImageMarketPlace(curMarketPlace.Id);
                            tsmi.MarketPlace = curMarketPlace.Name;
                            tsmi.MarketPlaceId = curMarketPlace.Id;
                            tsmi.MarketPlaceUrl = curMarketPlace.Url;
                            tsmi.SandboxUrl = curMarketPlace.SandBox;
                            tsmi.RecordId = item.Id;
                            tsmi.Click += MarketPlaceChildren_ClickConfig;
                            tSMIMarketPlaceConfig.DropDownItems.Add(tsmi);
                            //Zamówienia
                            tsmi = new EmoTSMI(
                                    $"{item.Name} {MarketPlaceName}.");
                            tsmi.Image = GetImageMarketPlace(curMarketPlace.Id);
                            tsmi.MarketPlace = curMarketPlace.Name;
                            tsmi.MarketPlaceId = curMarketPlace.Id;
                            tsmi.MarketPlaceUrl = curMarketPlace.Url;
                            tsmi.SandboxUrl = curMarketPlace.SandBox;
                            tsmi.RecordId = item.Id;
                            tsmi.Click += MarketPlaceChildren_OrderClick;
                            tSMIMarketPlaceOrder.DropDownItems.Add(tsmi);
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                evLog().WriteEntry("Błąd SQL: " + ex.Message, EventType.Error);
            }
            catch (Exception ex)
            {
                evLog().WriteEntry("Błąd aplikacji: " + ex.Message, EventType.Error);
            }
            return myPlaces;
        }
        /// <summary>
        /// Maps a carrier type id to a menu icon; besides the ids listed below, 10 and 13 also have
        /// images, and any other id returns null, leaving the menu item without an image.
        /// </summary>
        public System.Drawing.Image GetImageCurriers(int typ)
        {
            /*
            1 – DHL
            2 – DPD
            3 – InPost
            4 – Poczta Polska
            5 – GLS
            6 – Suus
            7-  Orlen Paczka 
            8 - GEIS
            9 - Fedex
            */
            System.Drawing.Image obrazek_tmp = null;
            switch (typ)
            {
                case 1:
                    {
                        // Each call creates a new bitmap from the resource; nothing is cached
                        // between calls.
                        obrazek_tmp = (Properties.Resources.DHL.ToBitmap());
                        break;
                    }
                case 2:
                    {
                        obrazek_tmp = (Properties.Resources.DPD.ToBitmap());
                        break;
                    }
                case 3:
                    {
                        obrazek_tmp = (Properties.Resources.Inpost.ToBitmap());
                        break;
                    }
                case 4:
                    {
                        obrazek_tmp = (Properties.Resources.Poczta.ToBitmap());
                        break;
                    }
                case 5:
                    {
                        obrazek_tmp = (Properties.Resources.GLS.ToBitmap());
                        break;
                    }
                case 6:
                    {
                        obrazek_tmp = (Properties.Resources.SUUS.ToBitmap());
                        break;
                    }
                case 7:
                    {
                        obrazek_tmp = (Properties.Resources.OrlenPaczka.ToBitmap());
                        break;
                    }
                case 8:
                    {
                        obrazek_tmp = (Properties.Resources.GEIS.ToBitmap());
                        break;
                    }
                case 9:
                    {
                        obrazek_tmp = (Properties.Resources.Fedex.ToBitmap());
                        break;
                    }
                case 10:
                    {
                        obrazek_tmp = (Properties.Resources.apaczka.ToBitmap());
                        break;
                    }
                case 13:
                    {
                        // This resource is already assignable to Image, so it is used as is
                        // without conversion.
                        obrazek_tmp = Properties.Resources.InPostFresh;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return obrazek_tmp;
        }
        /// <summary>
        /// Same pattern as SetMyPlaces, filling the single shipping menu; the query filters only on
        /// Active. The returned list includes rows whose carrier type is unknown, and on an
        /// exception the log entry holds the message only.
        /// </summary>
        public List<Shipping> SetMyShipping(string connStrEmo, int settings)
        {
            var myPlaces = new List<Shipping>();
            try
            {
                tSMIShippingList.DropDownItems.Clear();
                using (var m = new ralrotro(connStrEmo))
                {

                    var znaki = from d in m.Shippings
                                where d.Active == true
                                select d;

                    myPlaces = znaki.ToList();
                    foreach (var item in myPlaces)
                    {
                        var MarketPlaceName = string.Empty;
                        // The carrier list is fetched again on every loop iteration; each entry
                        // supplies the Id and Name matched below.
                        var MarketPlace = emoToolKit.Parcel.Shipping.GetCurriers();
                        // Comparing the int Id with the nullable TypeShipping is false when
                        // TypeShipping is null, so such rows get no item.
                        var curMarketPlace = MarketPlace.
                                                Where(f => f.Id == item.TypeShipping)
                                                    .FirstOrDefault();
                        if (curMarketPlace != null)
                        {
                            MarketPlaceName = curMarketPlace.Name;
                            //Panel obszaru
                            var tsmi = new EmoShippingTSMI(
                                $"{item.Name} {MarketPlaceName}."
                                );
                            tsmi.Image = GetImageCurriers(curMarketPlace.Id);
                            tsmi.RecordId = item.Id;
                            // An item is only built after TypeShipping matched a carrier id, so it
                            // is non-null here and GetValueOrDefault just unwraps it.
                            tsmi.Key = item.TypeShipping.GetValueOrDefault();
                            tsmi.Click += ChildrenShipping_Click;
                            tSMIShippingList.DropDownItems.Add(tsmi);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                evLog().WriteEntry(ex.Message, EventType.Error);
            }
            return myPlaces;
        }
        /// <summary>
        /// Reloads MyPlaces and rebuilds all marketplace menus when that window closes, so added or
        /// edited records show up without restarting.
        /// </summary>
        private void MarketPlaceOkno_FormClosed1(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            MyPlaces = SetMyPlaces(GetConnStr(ralrotroBD, 10), SklepId);
        }
        /// <summary>
        /// Tops up the connection menu from the cached MyPlaces list; it does not query the
        /// database. Unlicensed use only shows a warning.
        /// </summary>
        private void tSMIMarketPlaceConnection_Click(
              object sender,
              EventArgs e)
        {
            var lic_data = CheckLicense();
            if (lic_data.IsLicense)
            {
                var clickIndex = sender as System.Windows.Forms.ToolStripMenuItem;
                // Cast requires every dropdown entry to be an EmoTSMI; the snapshot is taken
                // before any items are added in the loop.
                var myPlacesList = clickIndex.DropDownItems.Cast<EmoTSMI>().ToList();
                foreach (var item in MyPlaces)
                {
                    var MarketPlaceName = string.Empty;
                    var curMarketPlace = TypesMarketPlace.
                                            Where(f => f.Id == item.TypeMarketPlace)
                                                .FirstOrDefault();
                    var currentMarketPlaceInList = myPlacesList.
                                                Where(f => f.RecordId == item.Id).FirstOrDefault();
                    // Skips rows with an unknown type or already present. Example: MyPlaces holds
                    // records 5 and 7 and the dropdown already has an item with RecordId 5, so
                    // only an item for 7 is added.
                    if (curMarketPlace != null && currentMarketPlaceInList == null)
                    {
                        MarketPlaceName = curMarketPlace.Name;
                        //Panel obszaru

                        var tsmi = new EmoTSMI(
                            $"{item.Name} {MarketPlaceName}."
                            );


                        // The icon is chosen inline by type id; ids other than 1, 2, 3, 4 and 13
                        // leave Image null.
                        switch (curMarketPlace.Id)
                        {
                            case 1:
                                {
                                    tsmi.Image = (Properties.Resources.Ceneo.ToBitmap());
                                    break;
                                }
                            case 2:
                                {
                                    tsmi.Image = (Properties.Resources.erli.ToBitmap());
                                    break;
                                }
                            case 3:
                                {
                                    // ImageConverter turns the raw resource into an image object,
                                    // which is then cast to Bitmap.
                                    tsmi.Image =
                                        ((System.Drawing.Bitmap)new System.Drawing.ImageConverter().
                                        ConvertFrom(Properties.Resources.empik));
                                    break;
                                }
                            case 4:
                                {
                                    tsmi.Image = (Properties.Resources.Ceneo.ToBitmap());
                                    break;
                                }
                            case 13:
                                {
                                    tsmi.Image = Properties.Resources.InPostFresh;
                                    break;
                                }
                            default:
                                break;
                        }
                        tsmi.MarketPlace = curMarketPlace.Name;
                        tsmi.MarketPlaceId = curMarketPlace.Id;
                        tsmi.MarketPlaceUrl = curMarketPlace.Url;
                        tsmi.SandboxUrl = curMarketPlace.SandBox;
                        tsmi.RecordId = item.Id;
                        // Clicking the new item opens the connection window for that record
                        // through MarketPlaceChildrenConnection_Click.
                        tsmi.Click += MarketPlaceChildrenConnection_Click;
                        clickIndex.DropDownItems.Add(tsmi);
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(
                @"Uwaga. Funkcjonalność niedostępna w wersji Demo.",
                 "Informacja",
                 System.Windows.Forms.MessageBoxButtons.OK,
                 System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Opens a non-modal MDI child for the clicked entry, passing its endpoints and a Webserwis
        /// bound to its RecordId. The sender must be an EmoTSMI, since tsmi is dereferenced without
        /// a null check. The timeout comes from the form's uProdukty field, not from a per-record
        /// Produkty.
        /// </summary>
        private void MarketPlaceChildrenConnection_Click(object sender, EventArgs e)
        {
            var tsmi = sender as EmoTSMI;
            var ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            var versionString = string.Format("(Wer: {0}.{1}.{2})", ver.Major.ToString(), ver.Minor.ToString(), ver.Build.ToString());
            new emoToolKit.formatki.sklep_http(SklepId,
                GetConnStr(ralrotroBD, 10),
                uProdukty.ErrorLogCmd)
            {
                IdSoftu = 2,
                WersjaSoftu = versionString,
                uWebserwis = new Webserwis(GetConnStr(ralrotroBD, 10), appBD, SklepId, tsmi.RecordId),
                MarketPlace = tsmi.MarketPlace,
                MarketPlaceId = tsmi.MarketPlaceId,
                MarketPlaceUrl = tsmi.MarketPlaceUrl,
                SandboxUrl = tsmi.SandboxUrl,
                Widok_Zrodla = true,
                HelpSubiekt = true,
                ModRewrite = true,
                MdiParent = this,
                softName = "emoSubiekt",
                TimeOut = uProdukty.CzasPostoju
            }.Show();
        }
        /// <summary>
        /// Same top-up as the connection handler, but first makes sure the default entry with
        /// MarketPlaceId 0 exists, so orders can be opened for all marketplaces at once.
        /// </summary>
        private void tSMIMarketPlaceOrder_Click(object sender, EventArgs e)
        {
            var lic_data = CheckLicense();
            if (lic_data.IsLicense)
            {
                var clickIndex = sender as System.Windows.Forms.ToolStripMenuItem;
                var myPlacesList = clickIndex.DropDownItems.Cast<EmoTSMI>().ToList();
                // SetMyPlaces already adds an entry with MarketPlaceId 0, so a new default is
                // created only when the dropdown has none.
                var tsmiOrdersClickIndex = myPlacesList.
                        Where(f => f.MarketPlaceId.Equals(0)).FirstOrDefault();
                if (tsmiOrdersClickIndex == null)
                {
                    //Standardowy sklep.
                    tsmiOrdersClickIndex = new EmoTSMI(
                        "Sklep EMO.s2s");
                    tsmiOrdersClickIndex.MarketPlaceId = 0;
                    tsmiOrdersClickIndex.Image = Properties.Resources.orders.ToBitmap();
                    tsmiOrdersClickIndex.Click += MarketPlaceChildren_OrderClick;
                    clickIndex.DropDownItems.Add(tsmiOrdersClickIndex);
                }
                // myPlacesList was captured before the default entry was added, so the RecordId
                // check compares only against items that were already there.
                foreach (var item in MyPlaces)
                {
                    var MarketPlaceName = string.Empty;
                    var curMarketPlace = TypesMarketPlace.
                                            Where(f => f.Id == item.TypeMarketPlace)
                                                .FirstOrDefault();
                    var currentMarketPlaceInList = myPlacesList.
                                                Where(f => f.RecordId == item.Id).FirstOrDefault();
                    // An item is added only for a known marketplace type whose RecordId is not yet
                    // in the dropdown.
                    if (curMarketPlace != null && currentMarketPlaceInList == null)
                    {
                        MarketPlaceName = curMarketPlace.Name;
                        //Panel obszaru
                        tsmiOrdersClickIndex = new EmoTSMI(
                            $"{item.Name} {MarketPlaceName}.");
                        switch (curMarketPlace.Id)
                        {
                            case 1:
                                {
                                    tsmiOrdersClickIndex.Image = (Properties.Resources.Ceneo.ToBitmap());
                                    break;
                                }
                            case 2:
                                {
                                    tsmiOrdersClickIndex.Image = (Properties.Resources.erli.ToBitmap());
                                    break;
                                }
                            case 3:
                                {
                                    tsmiOrdersClickIndex.Image =
                                        ((System.Drawing.Bitmap)new System.Drawing.ImageConverter().
                                        ConvertFrom(Properties.Resources.empik));
                                    break;
                                }
                            case 4:
                                {
                                    tsmiOrdersClickIndex.Image = (Properties.Resources.Ceneo.ToBitmap());
                                    break;
                                }
                            case 13:
                                {
                                    tsmiOrdersClickIndex.Image = Properties.Resources.InPostFresh;
                                    break;
                                }
                            default:
                                break;
                        }
                        tsmiOrdersClickIndex.MarketPlace = curMarketPlace.Name;
                        tsmiOrdersClickIndex.MarketPlaceId = curMarketPlace.Id;
                        tsmiOrdersClickIndex.MarketPlaceUrl = curMarketPlace.Url;
                        tsmiOrdersClickIndex.SandboxUrl = curMarketPlace.SandBox;
                        tsmiOrdersClickIndex.RecordId = item.Id;
                        tsmiOrdersClickIndex.Click += MarketPlaceChildren_OrderClick;
                        clickIndex.DropDownItems.Add(tsmiOrdersClickIndex);
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(
                @"Uwaga. Funkcjonalność niedostępna w wersji Demo.",
                 "Informacja",
                 System.Windows.Forms.MessageBoxButtons.OK,
                 System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Opens the orders window for the clicked entry after a license check. Produkty and
        /// Webserwis are built for the entry's RecordId, and MyPlaces is narrowed to that record
        /// unless RecordId is 0, in which case the window gets every place. Example: RecordId 7
        /// passes only the row with Id 7.
        /// </summary>
        private void MarketPlaceChildren_OrderClick(object sender, EventArgs e)
        {
            var tsmi = sender as EmoTSMI;
            var lic_data = CheckLicense();
            if (lic_data.IsLicense)
            {
                var uProdukty = new Produkty(GetConnStr(ralrotroBD, 10), appBD,
                                                     SklepId,
                                                     tsmi.RecordId);
                var uWebserwis = new Webserwis(GetConnStr(ralrotroBD, 10), appBD,
                                                                  SklepId,
                                                                  tsmi.RecordId);
                var iProgram = GetProgram();
                if (iProgram == bralaVik.nProgram.Program.NexoSQL)
                {
                    // Called here only for NexoSQL and its result is discarded; the initializer
                    // below calls it again, whatever the program, to fill WersjaNexo.
                    PrzygotujProgramPodWersjeNexo(evLog());
                }
                // The window gets two connection strings and the license user and password, plus
                // shared SMTP, SMS and Allegro helpers from this form.
                var oknoZamowien = new subiekt2sklep.Formatki.sklep_zam(GetConnStr(10),
                    GetConnStr(ralrotroBD, 10),
                    uLicencja.User, uLicencja.Pwd)
                {
                    //Ogólne
                    IdUstawienia = SklepId,
                    IsCheckFileBWS = IsCheckFileBWS,
                    MyPlaces = tsmi.RecordId == 0 ? MyPlaces : MyPlaces.Where(a => a.Id == tsmi.RecordId).ToList(),
                    EnableModule2sklep = Is2sklep(uLicencja.Webserwis),
                    EnableB2B = IsB2B(uLicencja.Webserwis),
                    uSMTP = this.uSMTP,
                    uSMS = this.uSMS,
                    WersjaNexo = PrzygotujProgramPodWersjeNexo(evLog()),
                    uProdukty = uProdukty,
                    uWebserwis = uWebserwis,
                    uAllegro = this.uAllegro,
                    //Programy
                    IdProgramu = GetProgram(),
                    UnlockBSW = Form1.parametryLiniiPolecen.UnlockBSW,
                    //Pobieranie zamówień
                    ZamUpdate = uProdukty.ZamUpdate
                };
                // Look-back days come from the settings in uProdukty, unless the command-line Days
                // is positive; then it overrides them and is also passed to the window.
                int ZamowieniaZPrzedTmp = uProdukty.ZamowieniaZPrzed;
                if(Form1.parametryLiniiPolecen.Days > 0)
                {
                    ZamowieniaZPrzedTmp = Form1.parametryLiniiPolecen.Days;
                    oknoZamowien.Days = ZamowieniaZPrzedTmp;
                }
                // The days are negated and added to now: with 7 days at 10:00 today, ZamUpdateData
                // is 10:00 seven days earlier; 0 gives the current time.
                int ZamowieniaZPrzed = -1 * ZamowieniaZPrzedTmp;
                DateTime ZamUpdateData = System.DateTime.Now.AddDays(ZamowieniaZPrzed);
                // Only the first matching case applies: a single order id when OneOrder is set and
                // the id has a value, otherwise a non-empty id list, otherwise a non-empty list of
                // order numbers. OneOrderIDs and Numbers must be non-null for the Count checks.
                if (Form1.parametryLiniiPolecen.OneOrder == true && Form1.parametryLiniiPolecen.OneOrderID.HasValue == true)
                {
                    oknoZamowien.OneOrder = Form1.parametryLiniiPolecen.OneOrder;
                    oknoZamowien.OneOrderID = Form1.parametryLiniiPolecen.OneOrderID;
                }
                else if (Form1.parametryLiniiPolecen.OneOrderIDs.Count > 0)
                {
                    oknoZamowien.OneOrder = Form1.parametryLiniiPolecen.OneOrder;
                    oknoZamowien.OneOrderIDs = Form1.parametryLiniiPolecen.OneOrderIDs;
                }
                else if (Form1.parametryLiniiPolecen.Numbers.Count > 0)
                {
                    oknoZamowien.OrderNumbers = Form1.parametryLiniiPolecen.Numbers;
                }
                // The remaining settings are applied after the initializer and before Show, so the
                // window has them all when it opens.
                oknoZamowien.ZamUpdateData = ZamUpdateData;
                oknoZamowien.MdiParent = this;
                oknoZamowien.evLog = evLog();
                oknoZamowien.UpdateOrderOnlyFlag = Form1.parametryLiniiPolecen.UpdateOrderOnlyFlag;
                oknoZamowien.UpdateOrderOnlyPayment = Form1.parametryLiniiPolecen.UpdateOrderOnlyPayment;
                oknoZamowien.UpdateOrderOnlyPackage = Form1.parametryLiniiPolecen.UpdateOrderOnlyPackage;
                oknoZamowien.WithOutPaymentTransaction = Form1.parametryLiniiPolecen.WithOutPaymentTransaction;
                oknoZamowien.CurrentStates = Form1.parametryLiniiPolecen.CurrentStates;
                // Non-modal MDI child; this handler returns at once and does not wait for the
                // window to close.
                oknoZamowien.Show();
            }
            else
            {
                // Shown instead of opening the window when no license is active.
                System.Windows.Forms.MessageBox.Show(
                @"Uwaga. Funkcjonalność niedostępna w wersji Demo.",
                 "Informacja",
                 System.Windows.Forms.MessageBoxButtons.OK,
                 System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
    }
}
