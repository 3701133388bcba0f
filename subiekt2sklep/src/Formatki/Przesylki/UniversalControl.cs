/*
 * Static helpers for a Telerik WinForms courier settings page, plus nested data classes that carry
 * order and shipment data in and out. PrintFile and SaveFile read and write raw bytes as
 * "<identyfikator>.btg" under CommonApplicationData\emo\<folder>\print, creating each directory
 * level on demand. MakeField builds one scrollable panel of text boxes and check boxes from
 * ParcelControl descriptions, filled from a Delivery. UpdatePole later walks that panel and writes
 * every value back into the same Delivery under the control's Name, then saves it. The remaining
 * nested classes are property bags pairing inputs and results for loading orders and creating
 * shipments.
 */
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using static emoToolKit.formatki.DaneDystrybutorow;
using static emoToolKit.Parcel.Shipping;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Przesylki {
    /// <summary>
    /// Holds only static methods and nested types; there is no instance state, so nothing here is
    /// shared between calls apart from the files on disk and the Delivery objects passed in.
    /// </summary>
    public class UniversalControl {

        /// <summary>
        /// Returns the stored bytes for one identifier, or null when anything fails, including a
        /// missing file, so callers must treat null as "nothing stored". For folder "abc" and
        /// identyfikator 42 the file read is &lt;CommonApplicationData&gt;\emo\abc\print\42.btg.
        /// </summary>
        public static byte[] PrintFile(string folder, long identyfikator) {
            byte[] tt = null;
            try { 
                // Each path level is created if absent, even though this method only reads, so a
                // first call leaves the empty directory tree behind.
                var progData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "emo");
                if (!Directory.Exists(progData))
                {
                    Directory.CreateDirectory(progData);
                }
                progData = Path.Combine(progData, folder);
                if (!Directory.Exists(progData))
                {
                    Directory.CreateDirectory(progData);
                }
                progData = Path.Combine(progData, "print");
                if (!Directory.Exists(progData))
                {
                    Directory.CreateDirectory(progData);
                }
                // ReadAllBytes throws when the file does not exist; the catch below turns that
                // into a null result.
                tt = File.ReadAllBytes(Path.Combine(progData, String.Format("{0}.btg", identyfikator)));
            } catch(Exception) {
                // Every exception type is swallowed here, so a permissions problem and a missing
                // file look the same to the caller.
                tt = null;
            }
            return tt;
        }

        /// <summary>
        /// Writes content to the same path PrintFile reads, so a value saved for (folder,
        /// identyfikator) is what PrintFile later returns for that pair; an existing file is
        /// overwritten.
        /// </summary>
        public static void SaveFile(string folder, byte[] content, long identyfikator) {
            try
            {
                string lokalizacja = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "emo");

                if (!Directory.Exists(lokalizacja))
                {
                    Directory.CreateDirectory(lokalizacja);
                }
                lokalizacja = Path.Combine(lokalizacja, folder);
                if (!Directory.Exists(lokalizacja))
                {
                    Directory.CreateDirectory(lokalizacja);
                }
                lokalizacja = Path.Combine(lokalizacja, "print");
                if (!Directory.Exists(lokalizacja))
                {
                    Directory.CreateDirectory(lokalizacja);
                }
                // The directory and file name are joined with a literal backslash rather than
                // Path.Combine; on Windows this yields the same path PrintFile builds.
                File.WriteAllBytes(string.Format(@"{0}\{1}.btg", lokalizacja, identyfikator), content);
            } catch ( Exception exka)
            {
                // On failure the error message and stack trace go to "<identyfikator>.txt", a
                // relative path resolved against the process's current working directory, not the
                // emo folder; this write sits outside the try, so its own failure propagates to
                // the caller.
                File.WriteAllText(String.Format("{0}.txt", identyfikator), exka.Message + Environment.NewLine + exka.StackTrace);
            }
        }
        #region Delivery

        /// <summary>
        /// Copies the current values of a page built by MakeField into uDelivery, keyed by each
        /// control's Name, and then persists them. A null page or a page whose first control is not
        /// a Panel is ignored without saving.
        /// </summary>
        public static void UpdatePole(RadPageViewPage selectPage, Delivery uDelivery) {
            if (selectPage != null)
            {
                // MakeField clears the page and adds only its panel, so index 0 is that panel; a
                // page with no controls at all would throw here instead of reaching the null
                // check.
                Panel pane = selectPage.Controls[0] as Panel;
                if (pane != null)
                {
                    foreach (Control item in pane.Controls)
                    {
                        if (item is RadTextBox)
                        {
                            RadTextBox txt = (RadTextBox)item;
                            // Text boxes map one to one to ParcelControl.Name values, so the key
                            // written here is the same key MakeField used to read the initial
                            // value.
                            uDelivery.SetValue(txt.Name, txt.Text);
                        }
                        else if (item is RadCheckBox)
                        {
                            RadCheckBox chk = (RadCheckBox)item;
                            // Check box state is stored as the string form of a bool, "True" or
                            // "False"; labels and buttons on the panel match neither branch and
                            // are skipped.
                            uDelivery.SetValue(chk.Name, chk.Checked.ToString());
                        }
                    }
                    // Save runs once after all fields are copied, so a partial set of values is
                    // never saved from this method.
                    uDelivery.Save();
                }
            }
        }

        /// <summary>
        /// Rebuilds the page as a single docked panel with one row per ParcelControl, pre-filled
        /// from uDelivery, followed by a "Zapisz" button wired to event1 and, when withCheckButton
        /// is true, a "Sprawdź" button wired to event2. Any exception is caught and only logged
        /// when evLog is given.
        /// </summary>
        public static void MakeField(RadPageViewPage page, List<ParcelControl> controls, EventHandler event1, EventHandler event2, string themeName, Delivery uDelivery, EventLogHelper evLog = null, bool withCheckButton = false)
        {
            try
            {
                // The page is emptied first; if an exception occurs before the pane is added at
                // the end, the page stays empty.
                page.Controls.Clear();
                Panel pane = new Panel();
                pane.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                pane.AutoScroll = true;
                pane.AutoSize = true;
                pane.Dock = DockStyle.Fill;
                // Child widths below are computed from this value at creation time; for a page 650
                // pixels wide the pane is 600, so a check box gets 500 and a text box 390.
                pane.Width = page.Width - 50;
                // Top is the running vertical position of the next row, starting 30 pixels down;
                // Left is applied only to check boxes.
                int Top = 30;
                int Left = 30;
                // Becomes true as soon as one control is added, so an empty list produces an empty
                // panel with no buttons.
                bool show = false;

                foreach (ParcelControl ctrl in controls)
                {
                    // Only TextMultiLine changes height and row spacing; every other kind except
                    // CheckBox is rendered as a single-line text box.
                    bool multiline = ctrl.Rodzaj == RodzajKontrolki.TextMultiLine;
                    if (ctrl.Rodzaj == RodzajKontrolki.CheckBox)
                    {
                        RadCheckBox chk = new RadCheckBox();
                        chk.Text = ctrl.Decription;
                        chk.Top = Top;
                        chk.Name = ctrl.Name;
                        chk.Width = pane.Width - 100;
                        chk.Left = Left;

                        // A non-null stored value is unboxed directly as Boolean, so for check box
                        // keys GetValue must return a boolean, otherwise the cast throws and the
                        // outer catch ends the build.
                        object val = uDelivery. GetValue(ctrl.Name);
                        if (val != null)
                        {
                            chk.Checked = (Boolean)val;
                        }
                        else
                        {
                            chk.Checked = false;
                        }
                        pane.Controls.Add(chk);
                    }
                    else
                    {
                        // The label's Left is never set, so it stays at 0 and the text box
                        // position is derived from it.
                        RadLabel lbl = new RadLabel();
                        if (!string.IsNullOrEmpty(ctrl.ToolTip))
                        {
                            lbl.LabelElement.ToolTipText = ctrl.ToolTip;
                        }
                        lbl.Top = Top;
                        lbl.Text = ctrl.Decription + ":";
                        lbl.Width = 200;

                        RadTextBox txt = new RadTextBox();
                        txt.Name = ctrl.Name;
                        txt.Top = Top;
                        // With a 600 pixel pane the text box is 600 - 200 - 10 = 390 wide and
                        // starts at 0 + 200 + 10 = 210, right after the 200 pixel label.
                        txt.Width = pane.Width - lbl.Width - 10;
                        txt.Left = lbl.Left + lbl.Width + 10;
                        txt.Multiline = multiline;

                        if (multiline)
                        {
                            // A multiline box is made five times its default single-line height;
                            // the row advance below reserves 120 pixels for it.
                            txt.Height = 5 * txt.Height;
                        }
                        if (ctrl.Maskuj)
                        {
                            txt.PasswordChar = '*';
                        }

                        // Any stored object is shown through ToString, and a missing value gives
                        // an empty box, so UpdatePole will write an empty string back for it.
                        object val = uDelivery.GetValue(ctrl.Name);
                        if (val != null)
                        {
                            txt.Text = val.ToString();
                        }
                        else
                        {
                            txt.Text = string.Empty;
                        }

                        // Both the text box and its label are added to the same panel; only the
                        // text box carries a Name, which is what UpdatePole matches on.
                        pane.Controls.Add(txt);
                        pane.Controls.Add(lbl);
                    }
                    // Rows advance 30 pixels, or 120 after a multiline box. For a text row, a
                    // multiline row and a check box row the tops are 30, 60 and 180, and Top ends
                    // at 210 where the first button goes.
                    Top += multiline ? 30 * 4 : 30;
                    show = true;
                }

                // Buttons are added only when at least one field exists, so a courier without
                // fields gets no save action.
                if (show)
                {
                    RadButton btn = new RadButton();
                    btn.ThemeName = themeName;
                    btn.Click += event1;
                    // Both buttons are right-aligned at pane.Width - 100 with width 100, so with a
                    // 600 pixel pane they span 500 to 600.
                    btn.Left = pane.Width - 100;
                    btn.Width = 100;
                    btn.Top = Top;
                    btn.Height = 30;
                    btn.Text = "Zapisz";
                    pane.Controls.Add(btn);

                    // Moves the second button 35 pixels below the first, leaving a 5 pixel gap
                    // under the 30 pixel save button.
                    Top += 35;

                    // event2 is attached only here, so when withCheckButton is false that handler
                    // is never wired to anything.
                    if (withCheckButton)
                    {

                        btn = new RadButton();
                        btn.ThemeName = themeName;
                        btn.Click += event2;
                        btn.Left = pane.Width - 100;
                        btn.Width = 100;
                        btn.Top = Top;
                        btn.Height = 30;
                        btn.Text = "Sprawdź";
                        pane.Controls.Add(btn);
                    }

                }

                // The pane is added only after all children exist; this is the control UpdatePole
                // later finds at index 0.
                page.Controls.Add(pane);

            } catch (Exception ex)
            {
                // Without evLog the exception is dropped silently; the message is concatenated
                // with no separator before ex.Message.
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas pozyskiwania danych do kontrolek. Kurier zostanie wyłączony" + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Describes one settings field for MakeField: Name is both the control name and the key
        /// into Delivery, Decription is the label or check box text, ToolTip goes on the label,
        /// Maskuj hides typed characters, and Rodzaj picks the control kind.
        /// </summary>
        public class ParcelControl {
            private string _Parcel;
            private string _Name;
            private string _Decription;
            private string _ToolTip;
            private bool _Maskuj;
            private RodzajKontrolki _Rodzaj;

            public string Parcel {
                get {
                    return _Parcel;
                }
                set {
                    _Parcel = value;
                }
            }
            public string Name {
                get {
                    return _Name;
                }
                set {
                    _Name = value;
                }
            }
            public string Decription {
                get {
                    return _Decription;
                }
                set {
                    _Decription = value;
                }
            }
            public string ToolTip {
                get {
                    return _ToolTip;
                }
                set {
                    _ToolTip = value;
                }
            }
            public Boolean Maskuj {
                get {
                    return _Maskuj;
                }
                set {
                    _Maskuj = value;
                }
            }
            /// <summary>
            /// Selects the control MakeField creates: CheckBox gives a check box, TextMultiLine a
            /// tall text box, any other value a single-line text box.
            /// </summary>
            public RodzajKontrolki Rodzaj {
                get {
                    return _Rodzaj;
                }
                set {
                    _Rodzaj = value;
                }
            }

            /// <summary>
            /// A new field is a plain single-line text box unless Rodzaj is changed.
            /// </summary>
            public ParcelControl() {
                _Rodzaj = RodzajKontrolki.Text;
            }
        }
        #endregion
        #region Nowe Allegro
        /// <summary>
        /// Input settings for loading orders; the four string fields start empty rather than null,
        /// while evLog and lTypes start null.
        /// </summary>
        public class InuputOrder {
            private int _IdUstawienia;
            private bool _IsDemo;
            private int _IdProgramu;
            private string _ErpDB;
            private EventLogHelper _evLog;
            private string _QueryOrder;
            private string _QueryItem;
            private string _QueryDelivery;
            private List<PackageType> _lTypes;

            public int IdUstawienia {
                get {
                    return _IdUstawienia;
                }
                set {
                    _IdUstawienia = value;
                }
            }

            public bool IsDemo {
                get {
                    return _IsDemo;
                }
                set {
                    _IsDemo = value;
                }
            }
            public int IdProgramu {
                get {
                    return _IdProgramu;
                }
                set {
                    _IdProgramu = value;
                }
            }
            public string ErpDB {
                get {
                    return _ErpDB;
                }
                set {
                    _ErpDB = value;
                }
            }
            public EventLogHelper evLog {
                get {
                    return _evLog;
                }
                set {
                    _evLog = value;
                }
            }
            public string QueryOrder {
                get {
                    return _QueryOrder;
                }
                set {
                    _QueryOrder = value;
                }
            }
            public string QueryItem {
                get {
                    return _QueryItem;
                }
                set {
                    _QueryItem = value;
                }
            }
            public string QueryDelivery {
                get {
                    return _QueryDelivery;
                }
                set {
                    _QueryDelivery = value;
                }
            }
            /// <summary>
            /// Not initialised by the constructor, so it stays null until a caller assigns a list.
            /// </summary>
            public List<PackageType> lTypes {
                get {
                    return _lTypes;
                }
                set {
                    _lTypes = value;
                }
            }

            /// <summary>
            /// Only the strings get defaults; the numeric ids and IsDemo keep their zero and false
            /// defaults.
            /// </summary>
            public InuputOrder() {
                _ErpDB = string.Empty;
                _QueryOrder = string.Empty;
                _QueryItem = string.Empty;
                _QueryDelivery = string.Empty;

            }
        }

        /// <summary>
        /// Plain delivery address record with no constructor, so every string field starts null and
        /// Id starts at 0.
        /// </summary>
        public class MiejsceDostawy {
            private int _Id;
            private string _Nazwa;
            private string _Linia1;
            private string _Linia2;
            private string _Linia3;
            private string _LiniaCalosc;
            private string _Ulica;
            private string _NrDomu;
            private string _NrLokalu;
            private string _Kraj;
            private string _Miejscowosc;
            private string _KodPocztowy;

            public int Id {
                get {
                    return _Id;
                }
                set {
                    _Id = value;
                }
            }
            public string Nazwa {
                get {
                    return _Nazwa;
                }
                set {
                    _Nazwa = value;
                }
            }
            public string Linia1 {
                get {
                    return _Linia1;
                }
                set {
                    _Linia1 = value;
                }
            }
            public string Linia2 {
                get {
                    return _Linia2;
                }
                set {
                    _Linia2 = value;
                }
            }
            public string Linia3 {
                get {
                    return _Linia3;
                }
                set {
                    _Linia3 = value;
                }
            }
            public string LiniaCalosc {
                get {
                    return _LiniaCalosc;
                }
                set {
                    _LiniaCalosc = value;
                }
            }
            public string Ulica {
                get {
                    return _Ulica;
                }
                set {
                    _Ulica = value;
                }
            }
            public string NrDomu {
                get {
                    return _NrDomu;
                }
                set {
                    _NrDomu = value;
                }
            }
            public string NrLokalu {
                get {
                    return _NrLokalu;
                }
                set {
                    _NrLokalu = value;
                }
            }
            public string Kraj {
                get {
                    return _Kraj;
                }
                set {
                    _Kraj = value;
                }
            }
            public string Miejscowosc {
                get {
                    return _Miejscowosc;
                }
                set {
                    _Miejscowosc = value;
                }
            }
            public string KodPocztowy {
                get {
                    return _KodPocztowy;
                }
                set {
                    _KodPocztowy = value;
                }
            }
        }

        /// <summary>
        /// Result of loading orders; the constructor creates every list, so consumers can enumerate
        /// them without null checks, and Error starts false with Msg empty.
        /// </summary>
        public class OutputOrder {
            private List<Order> _lOrders;
            private List<CurrierList> _lCurriers;
            private List<DeliveryType> _lShippings;
            /// <summary>
            /// The fully qualified name pins this list to subiekt2sklep.model.Delivery rather than
            /// to the Delivery type named without a namespace elsewhere in this file.
            /// </summary>
            private List<subiekt2sklep.model.Delivery> _lDeliveries;
            /// <summary>
            /// Holds the ItemPack type from emoToolKit.Parcel.Formatki.UniversalControl, not the
            /// nested ItemPack declared below, so objects of the two types are not interchangeable.
            /// </summary>
            private List<emoToolKit.Parcel.Formatki.UniversalControl.ItemPack> _lItems;

            private List<MiejsceDostawy> _lDeliveryAddress;
            private bool _IsDemoLock;
            private string _Msg;
            private bool _Error;

            public List<Order> lOrders {
                get {
                    return _lOrders;
                }
                set {
                    _lOrders = value;
                }
            }
            public List<CurrierList> lCurriers {
                get {
                    return _lCurriers;
                }
                set {
                    _lCurriers = value;
                }
            }
            public List<DeliveryType> lShippings {
                get {
                    return _lShippings;
                }
                set {
                    _lShippings = value;
                }
            }
            public List<subiekt2sklep.model.Delivery> lDeliveries {
                get {
                    return _lDeliveries;
                }
                set {
                    _lDeliveries = value;
                }
            }
            public List<emoToolKit.Parcel.Formatki.UniversalControl.ItemPack> lItems {
                get {
                    return _lItems;
                }
                set {
                    _lItems = value;
                }
            }
            public List<MiejsceDostawy> lDeliveryAddress {
                get {
                    return _lDeliveryAddress;
                }
                set {
                    _lDeliveryAddress = value;
                }
            }
            public bool IsDemoLock {
                get {
                    return _IsDemoLock;
                }
                set {
                    _IsDemoLock = value;
                }
            }

            public string Msg {
                get {
                    return _Msg;
                }
                set {
                    _Msg = value;
                }
            }
            public bool Error {
                get {
                    return _Error;
                }
                set {
                    _Error = value;
                }
            }

            /// <summary>
            /// Assigns through the public setters; Msg is set empty so string concatenation or
            /// display never meets null.
            /// </summary>
            public OutputOrder() {
                lOrders = new List<Order>();
                lCurriers = new List<CurrierList>();
                lShippings = new List<DeliveryType>();
                lDeliveries = new List<subiekt2sklep.model.Delivery>();
                lItems = new List<emoToolKit.Parcel.Formatki.UniversalControl.ItemPack>();
                lDeliveryAddress = new List<MiejsceDostawy>();
                Msg = string.Empty;
            }
        }

        /// <summary>
        /// One order row shared by the order-loading and shipment-creation results; several fields
        /// are nullable so "not chosen" can be told apart from 0.
        /// </summary>
        public class Order {
            private bool _Make;
            private int _Id;
            private string _Number;
            private string _ExternalNumber;
            private DateTime? _Date;
            private string _Customer;
            private string _DeliveryMethod;
            private int _Carrier;
            private int _Template;
            private int _Shipment;
            private string _Printer;
            private string _PackageSize;
            private int? _PackageSizeId;
            private int? _DeliveryAddressId;
            private string _DeliveryPoint;
            private string _Message;
            private string _TrackingNumber;
            private string _Email;
            private string _Phone;
            private string _TaxID;

            /// <summary>
            /// Defaults to true in the constructor, so a newly created order is selected unless a
            /// caller clears it.
            /// </summary>
            public bool Make {
                get {
                    return _Make;
                }
                set {
                    _Make = value;
                }
            }

            public int Id {
                get {
                    return _Id;
                }
                set {
                    _Id = value;
                }
            }
            public string Number {
                get {
                    return _Number;
                }
                set {
                    _Number = value;
                }
            }
            public string ExternalNumber {
                get {
                    return _ExternalNumber;
                }
                set {
                    _ExternalNumber = value;
                }
            }
            /// <summary>
            /// Null means the order carries no date; callers must check HasValue before using it.
            /// </summary>
            public DateTime? Date {
                get {
                    return _Date;
                }
                set {
                    _Date = value;
                }
            }
            public string Customer {
                get {
                    return _Customer;
                }
                set {
                    _Customer = value;
                }
            }
            public string DeliveryMethod {
                get {
                    return _DeliveryMethod;
                }
                set {
                    _DeliveryMethod = value;
                }
            }
            public int Carrier {
                get {
                    return _Carrier;
                }
                set {
                    _Carrier = value;
                }
            }
            public int Template {
                get {
                    return _Template;
                }
                set {
                    _Template = value;
                }
            }
            public int Shipment {
                get {
                    return _Shipment;
                }
                set {
                    _Shipment = value;
                }
            }
            public string Printer {
                get {
                    return _Printer;
                }
                set {
                    _Printer = value;
                }
            }
            public string PackageSize {
                get {
                    return _PackageSize;
                }
                set {
                    _PackageSize = value;
                }
            }
            public int? PackageSizeId {
                get {
                    return _PackageSizeId;
                }
                set {
                    _PackageSizeId = value;
                }
            }
            /// <summary>
            /// Nullable, so an order with no chosen delivery address holds null instead of 0.
            /// </summary>
            public int? DeliveryAddressId {
                get {
                    return _DeliveryAddressId;
                }
                set {
                    _DeliveryAddressId = value;
                }
            }
            public string DeliveryPoint {
                get {
                    return _DeliveryPoint;
                }
                set {
                    _DeliveryPoint = value;
                }
            }
            public string Message {
                get {
                    return _Message;
                }
                set {
                    _Message = value;
                }
            }
            public string TrackingNumber {
                get {
                    return _TrackingNumber;
                }
                set {
                    _TrackingNumber = value;
                }
            }
            public string Email {
                get {
                    return _Email;
                }
                set {
                    _Email = value;
                }
            }
            public string Phone {
                get {
                    return _Phone;
                }
                set {
                    _Phone = value;
                }
            }
            public string TaxID {
                get {
                    return _TaxID;
                }
                set {
                    _TaxID = value;
                }
            }
            /// <summary>Flaga ERP nadawana dokumentowi razem z numerem przesyłki (AddToERP); 0: bez zmiany.</summary>
            public int ChangeFlag { get; set; }
            /// <summary>Sposób dostawy ERP zapisywany przy dokumencie; 0: bez zmiany.</summary>
            public int ChangeShippingERP { get; set; }
            public bool IsSent { get; set; }
            /// <summary>Wpis historii (wyslane.log_Id), z którego pochodzi zadanie.</summary>
            public int EventID { get; set; }
            /// <summary>Użytkownik programu, który zlecił zapis.</summary>
            public string EmoUser { get; set; }
            /// <summary>true, gdy AddToERP zapisał numer przesyłki (i flagę) w dokumencie ERP.</summary>
            public bool IsOrderUpdate { get; set; }

            /// <summary>
            /// Strings that are likely to be shown or sent are defaulted to empty; Number,
            /// ExternalNumber, Customer, DeliveryMethod and Printer are not and start null.
            /// </summary>
            public Order() {
                _Make = true;
                _PackageSize = string.Empty;
                _DeliveryPoint = string.Empty;
                _Message = string.Empty;
                _TrackingNumber = string.Empty;
                _Email = string.Empty;
                _Phone = string.Empty;
                _TaxID = string.Empty;
            }
        }

        /// <summary>
        /// One order line with quantities and physical dimensions; OrderID and LP place it within
        /// an order.
        /// </summary>
        public class ItemPack {
            private int _OrderID;
            private int _LP;
            private string _Name;
            private string _SKU;
            private string _Typ;
            private string _EAN;
            private decimal _Qty;
            private decimal _QtyIn;
            private Boolean _Pack;
            /// <summary>
            /// The dimensions are nullable, but the constructor sets them to 0, so they are null
            /// only when a caller assigns null.
            /// </summary>
            private decimal? _Weight;
            private decimal? _Height;
            private decimal? _Width;
            private decimal? _Depth;
            private string _JmRozmiar;
            private string _JmMasa;

            public int OrderID {
                get {
                    return _OrderID;
                }
                set {
                    _OrderID = value;
                }
            }

            public int LP {
                get {
                    return _LP;
                }
                set {
                    _LP = value;
                }
            }
            public string Name {
                get {
                    return _Name;
                }
                set {
                    _Name = value;
                }
            }
            public string SKU {
                get {
                    return _SKU;
                }
                set {
                    _SKU = value;
                }
            }
            public string Typ {
                get {
                    return _Typ;
                }
                set {
                    _Typ = value;
                }
            }
            public string EAN {
                get {
                    return _EAN;
                }
                set {
                    _EAN = value;
                }
            }
            public decimal Qty {
                get {
                    return _Qty;
                }
                set {
                    _Qty = value;
                }
            }
            public decimal QtyIn {
                get {
                    return _QtyIn;
                }
                set {
                    _QtyIn = value;
                }
            }
            public Boolean Pack {
                get {
                    return _Pack;
                }
                set {
                    _Pack = value;
                }
            }
            public decimal? Weight {
                get {
                    return _Weight;
                }
                set {
                    _Weight = value;
                }
            }
            public decimal? Height {
                get {
                    return _Height;
                }
                set {
                    _Height = value;
                }
            }
            public decimal? Width {
                get {
                    return _Width;
                }
                set {
                    _Width = value;
                }
            }
            public decimal? Depth {
                get {
                    return _Depth;
                }
                set {
                    _Depth = value;
                }
            }
            public string JmRozmiar {
                get {
                    return _JmRozmiar;
                }
                set {
                    _JmRozmiar = value;
                }
            }
            public string JmMasa {
                get {
                    return _JmMasa;
                }
                set {
                    _JmMasa = value;
                }
            }

            /// <summary>
            /// Dimensions start at 0 rather than null; name, codes and unit strings stay null.
            /// </summary>
            public ItemPack() {
                _Weight = 0;
                _Height = 0;
                _Width = 0;
                _Depth = 0;
            }
        }

        /// <summary>
        /// Input for creating shipments: the orders and addresses to process, the Delivery objects
        /// holding settings, logging, the background worker and ERP connection details.
        /// </summary>
        public class InuputMakeShipping {
            private List<Order> _lOrders;
            private List<MiejsceDostawy> _lDeliveryAddress;
            private EventLogHelper _evLog;
            private BackgroundWorker _bw;
            private int _IdUstawienia;
            private int _IdProgramu;
            private Delivery _uDelivery;

            public List<Order> lOrders {
                get {
                    return _lOrders;
                }
                set {
                    _lOrders = value;
                }
            }
            public List<MiejsceDostawy> lDeliveryAddress {
                get {
                    return _lDeliveryAddress;
                }
                set {
                    _lDeliveryAddress = value;
                }
            }
            public EventLogHelper evLog {
                get {
                    return _evLog;
                }
                set {
                    _evLog = value;
                }
            }
            public BackgroundWorker bw {
                get {
                    return _bw;
                }
                set {
                    _bw = value;
                }
            }
            public int IdUstawienia {
                get {
                    return _IdUstawienia;
                }
                set {
                    _IdUstawienia = value;
                }
            }
            public int IdProgramu {
                get {
                    return _IdProgramu;
                }
                set {
                    _IdProgramu = value;
                }
            }
            public Delivery uDelivery {
                get {
                    return _uDelivery;
                }
                set {
                    _uDelivery = value;
                }
            }
            public bool OnlyOneConnection { get; set; }
            public string UrlAPI { get; set; }
            public List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> lFlags { get; set; }
            public string EmoAppVersion { get; set; }
            public Guid? EmoUserID { get; set; }
            public bool CollectDataAndSuggest { get; set; }
            public bool CreateManualWZ { get; set; }
            public Delivery uDeliveryMain { get; set; }
            public valroDex.Connection.Configuration.IDbConnectionConfigurationParameters AppConfig { get; set; }
            public int UserID { get; set; }
            public string ERPDB { get; set; }
            public string EmoProgramName { get; set; }
            public string PolePaczki { get; set; }
            public string PoleSpedytor { get; set; }
            public bool ErrorCmdLog { get; set; }

            /// <summary>
            /// Only the two lists are created; every other reference, including bw, uDelivery,
            /// lFlags and AppConfig, stays null until assigned.
            /// </summary>
            public InuputMakeShipping() {
                lOrders = new List<Order>();
                lDeliveryAddress = new List<MiejsceDostawy>();
            }
        }
        /// <summary>
        /// Result of creating shipments, returning the processed orders together with a message and
        /// an error flag.
        /// </summary>
        public class OutputMakeShipping {
            private List<Order> _lOrders;
            private string _Msg;
            private bool _Error;

            public List<Order> lOrders {
                get {
                    return _lOrders;
                }
                set {
                    _lOrders = value;
                }
            }

            public string Msg {
                get {
                    return _Msg;
                }
                set {
                    _Msg = value;
                }
            }

            public bool Error {
                get {
                    return _Error;
                }
                set {
                    _Error = value;
                }
            }

            /// <summary>
            /// The order list starts empty and Msg empty, so a result with nothing processed is
            /// still safe to read; Error starts false.
            /// </summary>
            public OutputMakeShipping() {
                lOrders = new List<Order>();
                Msg = string.Empty;
            }
        }
        #endregion
    }
}
