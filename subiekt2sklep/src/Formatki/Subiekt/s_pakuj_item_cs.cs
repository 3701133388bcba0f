/*
 * A packing form that loads order lines in a background worker and then checks each scanned code
 * against them. Each scan is matched against the item identifiers, raises that line's packed
 * quantity, colours the scan in the output list and is stored in the database under this form's
 * session GUID. The worker fills AllItems from the SQL query passed to the constructor and derives
 * lItems from it. Packing then changes lItems in place, and the grid is refreshed after every
 * scan. Scans come in by Enter, by Tab (or the button that sends Tab) and by the save button. Once
 * no line is left short, input is disabled and the end button is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using subiekt2sklep.model;
using Flag = emoToolKit.Parcel.Formatki.UniversalControl.Flag;
using Delivery = bralaVik.Rejestry.Helpers.Delivery;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.TaskDialog;
using CheckBox = System.Windows.Forms.CheckBox;
using Label = System.Windows.Forms.Label;
using System.Data.Entity.Infrastructure;
using PackState = subiekt2sklep.model.HelperPack.PackState;

using TalbeLayoutPanel = System.Windows.Forms.TableLayoutPanel;
using subiekt2sklep.Helpers;
using EventLogHelper = bralaVik.Helpers.EventLogHelper;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_pakuj_item_cs : RadForm 
    {
        private string _UrlAPI = string.Empty;
        private ErrPrinter errPrinters = new ErrPrinter();
        private Delivery _uDeliveryMain;
        private bool _DoNotPrintLabelWhenPacking;
        private List<Flag> _lFlag = new List<Flag>();
        private List<s_spakuj_cs.Packing> _Orders = new List<s_spakuj_cs.Packing>();
        private string _QueryDeliveryAddress;
        private string _ERPDB;
        private string errMsg = string.Empty;
        private string QueryItem = string.Empty;
        private int _IdProgramu;
        private int? _CarrierId;
        private bool _PackServices;
        private int _IdUstawienia;
        private int _UserID;
        private Guid? _EmoUserID;
        private int _FlagaID;
        /// <summary>
        /// Created once per form instance and written with every saved scan, so all scans from one
        /// packing run share this value.
        /// </summary>
        private Guid Session = Guid.NewGuid();
        private bool isLocation;
        private int Step;
        private EventLogHelper _evLog;
        private List<JobOrder> Jobs = new List<JobOrder>();
        /// <summary>
        /// Every row returned by QueryItem, including services; lItems is the subset that scans are
        /// counted against.
        /// </summary>
        private List<ItemPack> AllItems = new List<ItemPack>();
        /// <summary>
        /// The working list whose QtyIn, Pack and Icon values Packing updates; GetItems hands out
        /// this same instance.
        /// </summary>
        private List<ItemPack> lItems = new List<ItemPack>();
        private List<emoToolKit.Parcel.Shipping.DeliveryType> lTemplates = new List<emoToolKit.Parcel.Shipping.DeliveryType>();
        private string ConnStr = string.Empty;
        private string ConnStrEmo = string.Empty;
        private string QueryFlag = string.Empty;
        private string ErpDB = string.Empty;
        private bool AllWithCode;
        private bool OnlyOneConnection;

        private IContainer components;

        public string UrlAPI
        {
            get => _UrlAPI;
            set => _UrlAPI = value;
        }

        public Delivery uDeliveryMain
        {
            get => _uDeliveryMain;
            set => _uDeliveryMain = value;
        }

        public bool DoNotPrintLabelWhenPacking
        {
            get => _DoNotPrintLabelWhenPacking;
            set => _DoNotPrintLabelWhenPacking = value;
        }

        public List<Flag> lFlag
        {
            get => _lFlag;
            set => _lFlag = value;
        }

        public List<s_spakuj_cs.Packing> Orders
        {
            get => _Orders;
            set => _Orders = value;
        }

        public string QueryDeliveryAddress
        {
            get => _QueryDeliveryAddress;
            set => _QueryDeliveryAddress = value;
        }

        public string ERPDB
        {
            get => _ERPDB;
            set => _ERPDB = value;
        }

        public int IdProgramu
        {
            get => _IdProgramu;
            set => _IdProgramu = value;
        }

        public int? CarrierId
        {
            get => _CarrierId;
            set => _CarrierId = value;
        }

        public bool PackServices
        {
            get => _PackServices;
            set => _PackServices = value;
        }

        public int IdUstawienia
        {
            get => _IdUstawienia;
            set => _IdUstawienia = value;
        }

        public int UserID
        {
            get => _UserID;
            set => _UserID = value;
        }

        public Guid? EmoUserID
        {
            get => _EmoUserID;
            set => _EmoUserID = value;
        }

        public int FlagaID
        {
            get => _FlagaID;
            set => _FlagaID = value;
        }

        public EventLogHelper evLog
        {
            get => _evLog;
            set => _evLog = value;
        }


        /// <summary>
        /// query is the SQL run by the loader as given, while queryFlag is a format string whose
        /// {0} placeholder is later filled with erpDB. Nothing is loaded here; loading starts when
        /// the form's Load event runs the worker.
        /// </summary>
        public s_pakuj_item_cs(string query, string connStr, string connStrEmo, string queryFlag, string erpDB, bool allWithCode, bool onlyOneConnection)
        {
            InitializeComponent();
            radNotifyIcon1.ShowTrayIcon = true;
            QueryItem = query;
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
            QueryFlag = queryFlag;
            ErpDB = erpDB;
            AllWithCode = allWithCode;
            OnlyOneConnection = onlyOneConnection;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so a caller reading it after packing sees the
        /// updated QtyIn and Pack values.
        /// </summary>
        public List<ItemPack> GetItems()
        {
            return lItems;
        }
        /// <summary>
        /// Focus goes to the scan box first, and the waiting bar covers the main layout while the
        /// worker loads items and flags off the UI thread.
        /// </summary>
        private void s_pakuj_item_cs_Load(object sender, EventArgs e)
        {       
            txtInputScan.Focus();
            radWaitingBar1.AssociatedControl = tlpMain;
            dotsRingWaitingBarIndicatorElement1.Text = "Wygenerowanie informacji dla drukarka!";
            radWaitingBar1.Text = "Trwa pobieranie danych do spakowania!";
            radWaitingBar1.StartWaiting();
            bWLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Opens a fresh context for each insert, so every scan is written on its own. state
        /// carries a PackState cast to int, and orderId and manual are null for codes that matched
        /// nothing. Any failure is only logged, and only when evLog is set, so a failed save never
        /// stops the scan from being shown.
        /// </summary>
        public void SaveCode(string code, int state, bool? manual, int? orderId)
        {
            try
            {
                using (var dcs2s = new ralrotro(Form1.GetConnStr(Properties.Settings.Default.conStr, 10)))
                {
                    Pack pack = new Pack()
                    {
                        packing_Date = DateTime.Now,
                        packing_Scan = code,
                        packing_State = state,
                        packing_User = EmoUserID,
                        packing_Order = orderId,
                        packing_Session = Session,
                        packing_Manual = manual
                    };

                    dcs2s.SingleInsert(pack);
                }

            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("SaveCode: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }

        public void Packing(string code)
        {
            try
            {
                // In this mode the worker leaves lItems empty. Every item from all orders that
                // matches the code is offered as a radio choice labelled with its OrderID, and the
                // method returns without counting the scan.
                if (AllWithCode && lItems.Count == 0)
                {
                    var items = AllItems.Where(x => x.EAN == code || x.ISBN == code || x.SKU == code || x.Code == code || x.Name == code || x.MPN == code || x.Ean128 == code).ToList();
                    RadItemOwnerGenericCollection<RadTaskDialogRadioButton> radioButtons = new RadItemOwnerGenericCollection<RadTaskDialogRadioButton>();
                    foreach (var item in items)
                    {
                        ((Telerik.WinControls.RadItemCollection)radioButtons).Add(new RadRadioButtonElement()
                        {
                            Text = item.OrderID.ToString(),
                            Tag = item.OrderID
                        });
                    }

                    var page = new RadTaskDialogPage();
                    page.Caption = "Wybór zamówienia";
                    page.Heading = "Wybierz zamówienie spośród znalezionych dla kodu: ";
                    page.Text = "Przykładowy tekst";
                    page.Icon = RadTaskDialogIcon.ShieldSuccessGreenBar;
                    page.Icon.SvgImage = RadTaskDialogIcon.GetSvgImage(RadTaskDialogIconImage.CircleCheckmarkGreen, new Size(32, 32));
                    page.RadioButtons = radioButtons;
                    var okButton = new RadTaskDialogButton()
                    {
                        Text = "Wybierz",
                    };
                    okButton.Click += delegate
                    {
                    };

                    page.DefaultButton = okButton;
                    page.CommandAreaButtons.Add(okButton);
                    RadTaskDialog.ShowDialog(page);
                    return;
                }

                // Red stays as the result only when no item matches the code.
                PackState packState = PackState.Red;
                ListViewDataItem outputItem = new ListViewDataItem(code);
                // The first item whose identifiers equal the code and which is not yet complete is
                // taken; only when every such line is complete is the first one taken.
                var findItem = lItems.Where(x => x.EAN == code || x.ISBN == code || x.SKU == code || x.Code == code || x.Name == code || x.MPN == code || x.Ean128 == code).OrderBy(x => x.QtyIn >= x.Qty).FirstOrDefault();

                if (findItem != null)
                {
                    outputItem.ForeColor = Color.Green;
                    packState = PackState.Green;
                    // A quantity is counted only while the line is short. For example, with Qty 3
                    // and QtyIn 1, a scan makes QtyIn 2, which is still under 3, so the line goes
                    // yellow and orange. The next scan makes it 3, which marks Pack and turns it
                    // green.
                    if (findItem.QtyIn < findItem.Qty)
                    {
                        findItem.QtyIn += 1;
                        if (findItem.QtyIn == findItem.Qty)
                        {
                            findItem.Pack = true;
                            outputItem.ForeColor = Color.Green;
                            packState = PackState.Green;
                            findItem.Icon = subiekt2sklep.Properties.Resources.state_green;
                        }
                        else
                        {
                            outputItem.ForeColor = Color.Orange;
                            packState = PackState.Yellow;
                            findItem.Icon = subiekt2sklep.Properties.Resources.state_yellow;
                        }

                        // Stored with the state reached after the increment, so a completing scan
                        // is saved as Green and a partial one as Yellow.
                        SaveCode(code, (int)packState, chkManual.Checked, findItem.OrderID);

                        // Checked after each counted scan across all lines. When none is short,
                        // the scan box is disabled, so no further codes can be entered on this
                        // form.
                        if (lItems.Where(x => x.QtyIn < x.Qty).Count() == 0)
                        {
                            radNotifyIcon1.ShowBalloonTip("Informacja", "Cały transport został spakowany!", subiekt2sklep.Properties.Resources.state_ico_green, true, 10);
                            txtInputScan.Enabled = false;
                            butEnd.Enabled = true;
                        }
                    }
                    else
                    {
                        // Reached when every matching line is already complete, because the
                        // ordering above puts incomplete lines first. The scan is recorded as
                        // Repetition and nothing is counted.
                        outputItem.ForeColor = Color.Orange;
                        findItem.Icon = subiekt2sklep.Properties.Resources.state_green;
                        packState = PackState.Repetition;
                        SaveCode(code, (int)packState, chkManual.Checked, findItem.OrderID);
                        radNotifyIcon1.ShowBalloonTip("Informacja", string.Format("Pozycja {0} została już spakowana", findItem.Name), subiekt2sklep.Properties.Resources.state_ico_yellow, true, 10);
                    }
                }
                else
                {
                    findItem = lItems.Where(x => x.EAN == code || x.ISBN == code || x.SKU == code || x.Code == code || x.Name == code || x.MPN == code || x.Ean128 == code).FirstOrDefault();
                    if (findItem != null)
                    {
                        outputItem.ForeColor = Color.Orange;
                        packState = PackState.Repetition;
                        findItem.Icon = subiekt2sklep.Properties.Resources.state_green;
                        SaveCode(code, (int)packState, chkManual.Checked, findItem.OrderID);
                        radNotifyIcon1.ShowBalloonTip("Informacja", string.Format("Pozycja {0} została już spakowana", findItem.Name), subiekt2sklep.Properties.Resources.state_ico_yellow, true, 10);
                    }
                    else
                    {
                        // An unknown code is still saved, with no order and no manual flag, so the
                        // session keeps a record of every scan.
                        outputItem.ForeColor = Color.Red;
                        packState = PackState.Red;
                        SaveCode(code, (int)packState, null, null);
                        radNotifyIcon1.ShowBalloonTip("Błąd", "Nie znaleziono kodu: " + code, subiekt2sklep.Properties.Resources.state_ico_red, true, 10);
                    }
                }

                // Each handled scan, whether matched, repeated or unknown, adds one entry coloured
                // by its result. A scan that throws is logged and not listed.
                lvOutPutScna.Items.Add(outputItem);
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Packing: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Tab is intercepted at form level so that a scanner ending its code with Tab submits it.
        /// Returning true consumes the key even when the box is empty, so focus never leaves the
        /// scan box through Tab.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                if (!string.IsNullOrEmpty(txtInputScan.Text))
                {
                    Packing(txtInputScan.Text);
                    txtInputScan.Text = string.Empty;
                    dGVItem.MasterTemplate.Refresh();
                    txtInputScan.Focus();
                }

                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            txtInputScan.Focus();
            // Goes through ProcessCmdKey above, so the button submits exactly as a Tab keystroke
            // would. SendWait blocks until the key has been processed.
            SendKeys.SendWait("{TAB}");
        }

        /// <summary>
        /// Enter submits the raw text without trimming. The box is cleared and the grid refreshed
        /// even when the text was empty.
        /// </summary>
        private void txtInputScan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                RadTextBox textBox = (RadTextBox)sender;

                if (!string.IsNullOrEmpty(textBox.Text))
                {
                    Packing(textBox.Text);
                }

                textBox.Text = string.Empty;
                dGVItem.MasterTemplate.Refresh();
                txtInputScan.Focus();
            }
        }

        private void butSaveScan_Click(object sender, EventArgs e)
        {
            // The emptiness check trims all whitespace, but the code passed on only loses CR, LF
            // and Tab. For example, "  123\r\n" is submitted as "  123", leading spaces kept.
            if (!string.IsNullOrEmpty(txtInputScan.Text.Trim()))
            {
                Packing(txtInputScan.Text.Trim(new char[] { '\r', '\n', '\t' }));
                txtInputScan.Text = string.Empty;
                dGVItem.MasterTemplate.Refresh();
                txtInputScan.Focus();
            }
        }

        /// <summary>
        /// Runs on a worker thread. Any exception is logged and its message kept in errMsg, which
        /// leaves whatever lists were already assigned.
        /// </summary>
        private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Shipping templates come from the library's shared delivery type list, not from
                // the database.
                lTemplates = emoToolKit.Parcel.Shipping.DeliveryTypes;

                using (var dcs2s = new ralrotro(ConnStr))
                {
                    AllItems = dcs2s.Database.SqlQuery<ItemPack>(QueryItem).ToList();
                    // A single row with IsLocation equal to 1 is enough to set the flag for the
                    // whole form.
                    if (AllItems.Where(x => x.IsLocation == 1).Count() > 0)
                        isLocation = true;

                    // uDeliveryMain must be assigned before the form loads. If it is null, this
                    // line throws, and the load ends in the catch below with no flags read.
                    if (uDeliveryMain.ShowImage)
                    {
                        foreach (ItemPack itm in AllItems)
                        {
                            itm.Thumbnail = Przesylki.Orders_cs.CreateThumbnail(itm.Image, uDeliveryMain.ImageSize);
                        }
                    }

                    // With AllWithCode the working list starts empty, which sends every scan into
                    // the order choice dialog in Packing.
                    if (AllWithCode)
                    {
                        lItems = new List<ItemPack>();
                    }
                    else
                    {
                        // Service lines are skipped unless PackServices is set; in that case the
                        // working list is the same instance as AllItems.
                        if (!PackServices)
                            lItems = AllItems.Where(x => x.IsItemService == 0).ToList();
                        else
                            lItems = AllItems;
                        
                        // Every counted line starts red; Packing switches it to yellow or green as
                        // scans arrive.
                        foreach (ItemPack itm in lItems)
                        {
                            itm.Icon = subiekt2sklep.Properties.Resources.state_red;
                        }
                    }

                    // The flag query is built by placing ErpDB into the {0} slot of QueryFlag. For
                    // example, a QueryFlag of "SELECT ... FROM {0}.dbo.X" with ErpDB "DB1" runs
                    // against DB1.
                    string queryFlag = string.Format(QueryFlag, ErpDB);
                    // Flags are sorted by Name, and the list replaces whatever was assigned
                    // through lFlag before loading.
                    lFlag = dcs2s.Database.SqlQuery<Flag>(queryFlag).OrderBy(x=>x.Name).ToList();                
                }

                if (!DoNotPrintLabelWhenPacking)
                {
                    PrepareTheEnd();
                }

                // An empty code with state 0 and no order is written once per load, after items
                // and flags have been read, under the same session as the later scans.
                SaveCode(string.Empty, 0, null, null);
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("bWLoad_DoWork: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }

                // Only the message is kept, and it overwrites any earlier value.
                errMsg = ex.Message;
            }
        }
    }
}
