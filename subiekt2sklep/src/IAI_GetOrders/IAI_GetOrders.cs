/*
 * Holds the data shapes for the getOrders SOAP call: an order source with its nested details, a
 * prepayment record, and a block of costs in a base currency. Each class is a plain property bag.
 * Every setter stores the value in a private backing field and then raises PropertyChanged through
 * the class's own RaisePropertyChanged, so listeners hear about each assignment. Value-type
 * members are paired with a bool ...Specified flag that XmlSerializer uses to decide whether the
 * member is written out and to report whether it was read in. orderSourceType reaches detailsType
 * through its details property; otherwise the classes share no state.
 */
namespace subiekt2sklep.IAI_GetOrders {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    public class detailsType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Backing fields hold the assigned or deserialized values. Only the public properties
        /// raise change notifications, so writing a field directly from inside the class would skip
        /// the event.
        /// </summary>
        private string typeField;
        
        private string subtypeField;
        
        /// <summary>
        /// type_id reads 0 when the element was absent. Check type_idSpecified, not the number, to
        /// tell a real 0 from a missing value.
        /// </summary>
        private int type_idField;
        
        /// <summary>
        /// Paired with type_idField. When this is false, XmlSerializer leaves type_id out of the
        /// outgoing message whatever it holds, so type_id = 5 with the flag false sends nothing for
        /// type_id.
        /// </summary>
        private bool type_idFieldSpecified;
        
        private int subtype_idField;
        
        private bool subtype_idFieldSpecified;
        
        /// <remarks/>
        public string type {
            get {
                return this.typeField;
            }
            // The value is stored before notifying, so a handler that reads type inside
            // PropertyChanged already sees the new value. There is no equality check, so assigning
            // the same string twice raises the event twice.
            set {
                this.typeField = value;
                // Listeners receive, as the property name, whatever string tE1kD1vbB returns for
                // the computed integer argument. The argument is evaluated on every set, even when
                // nobody is subscribed.
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(667917889 ^ 667854877));
            }
        }
        
        /// <remarks/>
        public string subtype {
            get {
                return this.subtypeField;
            }
            set {
                this.subtypeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371107984 ^ 371140458));
            }
        }
        
        /// <remarks/>
        public int type_id {
            get {
                return this.type_idField;
            }
            // Setting type_id does not touch type_idSpecified. A caller building a request must
            // set both, or the number is not sent.
            set {
                this.type_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-307871380 - 617890515) ^ -925864299));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool type_idSpecified {
            get {
                return this.type_idFieldSpecified;
            }
            // SoapIgnore keeps this flag itself out of the SOAP payload. It only steers whether
            // type_id is serialized, yet it still raises PropertyChanged like a data property.
            set {
                this.type_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-34411985 ^ -34375119));
            }
        }
        
        /// <remarks/>
        public int subtype_id {
            get {
                return this.subtype_idField;
            }
            // Same rule as type_id: subtype_id = 0 with subtype_idSpecified false means absent,
            // not zero.
            set {
                this.subtype_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(473096285 ^ -2070245686 ^ -1733689643));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool subtype_idSpecified {
            get {
                return this.subtype_idFieldSpecified;
            }
            set {
                this.subtype_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-3362705 ^ -3334091));
            }
        }

        /// <summary>
        /// Each class declares its own event. Handlers on a detailsType are not told about changes
        /// to the orderSourceType holding it, and handlers on the outer object are not told about
        /// changes inside it.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared by every setter in this class. It is protected, so a subclass can raise
        /// notifications for properties it adds.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied to a local first. A handler removed on another thread between
            // the null check and the call then cannot turn the invocation into a
            // NullReferenceException.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers nothing is raised, so a set costs only the field write and the
            // name lookup.
            if ((propertyChanged != null)) {
                // Handlers run synchronously on the setter's thread. An exception thrown by a
                // handler propagates out of the property setter, and the new value is already
                // stored by then.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    public class orderSourceType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Same backing-field layout as detailsType. shop is the only numeric member here, so it is
        /// the only one with a Specified flag.
        /// </summary>
        private string typeField;
        
        private int shopField;
        
        /// <summary>
        /// When this is false, a received shop of 0 means the element was missing. When sending,
        /// shop is omitted unless this is set to true.
        /// </summary>
        private bool shopFieldSpecified;
        
        private string auctionField;
        
        /// <summary>
        /// This is a reference to a separate detailsType instance. A reference type needs no
        /// Specified flag; deserialization leaves it null when the element is absent, so callers
        /// must null-check before reading details.type.
        /// </summary>
        private detailsType detailsField;
        
        /// <remarks/>
        public string type {
            get {
                return this.typeField;
            }
            // orderSourceType.type and details.type are separate strings on separate objects, so
            // setting one leaves the other unchanged.
            set {
                this.typeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1350030969 ^ -1349967909));
            }
        }
        
        /// <remarks/>
        public int shop {
            get {
                return this.shopField;
            }
            set {
                this.shopField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2057204463 ^ -2057298539));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool shopSpecified {
            get {
                return this.shopFieldSpecified;
            }
            set {
                this.shopFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-951040804 ^ 950938547));
            }
        }
        
        /// <remarks/>
        public string auction {
            get {
                return this.auctionField;
            }
            // auction is a plain string with no flag. Null and empty are both possible, and this
            // class does not distinguish or validate them.
            set {
                this.auctionField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2035247926 ^ -2035162406));
            }
        }
        
        /// <remarks/>
        public detailsType details {
            get {
                return this.detailsField;
            }
            // Replacing the details object raises PropertyChanged on this instance. Changing a
            // property of the existing detailsType raises only on that inner object, so a listener
            // that wants both must subscribe to the inner object and resubscribe after each
            // replacement.
            set {
                this.detailsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1350030969 ^ -1349960033));
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    public class prepaidType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// id and ordinal_number each carry a Specified flag. Read them only when their flag is
        /// true, since an absent element leaves 0.
        /// </summary>
        private int idField;
        
        private bool idFieldSpecified;
        
        private int ordinal_numberField;
        
        private bool ordinal_numberFieldSpecified;
        
        /// <summary>
        /// prepaid_number is a string, separate from the numeric id, and nothing here keeps the two
        /// consistent.
        /// </summary>
        private string prepaid_numberField;
        
        /// <summary>
        /// These dates are plain strings. This class does no parsing or format check, so a caller
        /// converting to DateTime must cope with the service's format and with null or empty values
        /// itself.
        /// </summary>
        private string prepaid_dateField;
        
        private string client_modified_dateField;
        
        private string shop_modified_dateField;
        
        /// <summary>
        /// status is free text with no flag; any meaning attached to its values lives outside this
        /// class.
        /// </summary>
        private string statusField;
        
        /// <summary>
        /// type is typed as paymentType rather than string and, like the numeric members, has
        /// typeSpecified. When that flag is false, the field holds paymentType's default value, but
        /// the value was not received and will not be sent.
        /// </summary>
        private paymentType typeField;
        
        private bool typeFieldSpecified;
        
        /// <summary>
        /// payform_id is numeric with a flag, while payform_name and payform_account beside it are
        /// strings. Setting the id does not fill in or check the name.
        /// </summary>
        private int payform_idField;
        
        private bool payform_idFieldSpecified;
        
        private string payform_nameField;
        
        private string payform_accountField;
        
        /// <summary>
        /// value holds the amount as a float with its own valueSpecified flag. currency names its
        /// unit in a separate string, and nothing here ties the two together or converts between
        /// currencies.
        /// </summary>
        private float valueField;
        
        private bool valueFieldSpecified;
        
        private string currencyField;
        
        /// <summary>
        /// voucherNumber and giftCardNumber are independent strings. This class enforces no rule
        /// about which of them, if any, is filled.
        /// </summary>
        private string voucherNumberField;
        
        private string giftCardNumberField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1575455216 ^ -1575394706));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool idSpecified {
            // A freshly constructed object reports false here, because bool fields start false.
            // Deserialization sets the flag when it reads the id element.
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1203989195 ^ -1203913813));
            }
        }
        
        /// <remarks/>
        public int ordinal_number {
            get {
                return this.ordinal_numberField;
            }
            set {
                this.ordinal_numberField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-790160264 ^ -790197034));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ordinal_numberSpecified {
            get {
                return this.ordinal_numberFieldSpecified;
            }
            set {
                this.ordinal_numberFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1325884712 ^ -1325856234));
            }
        }
        
        /// <remarks/>
        public string prepaid_number {
            get {
                return this.prepaid_numberField;
            }
            set {
                this.prepaid_numberField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1967875567 + 721322830) ^ -1605863363));
            }
        }
        
        /// <remarks/>
        public string prepaid_date {
            get {
                return this.prepaid_dateField;
            }
            set {
                this.prepaid_dateField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1111395264 ^ 1111431904));
            }
        }
        
        /// <remarks/>
        public string client_modified_date {
            get {
                return this.client_modified_dateField;
            }
            set {
                this.client_modified_dateField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(941202851 ^ 941100191));
            }
        }
        
        /// <remarks/>
        public string shop_modified_date {
            get {
                return this.shop_modified_dateField;
            }
            set {
                this.shop_modified_dateField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-581087143 ^ -581123791));
            }
        }
        
        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~958252065 ^ -958158258));
            }
        }
        
        /// <remarks/>
        public paymentType type {
            get {
                return this.typeField;
            }
            // Assigning type does not set typeSpecified, so an outgoing prepaid record needs both
            // assignments before type is written.
            set {
                this.typeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1284254207 ^ -1284317091));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-373318195 >> 4 ^ -23408716));
            }
        }
        
        /// <remarks/>
        public int payform_id {
            get {
                return this.payform_idField;
            }
            set {
                this.payform_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1906105330 ^ -1906133586));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool payform_idSpecified {
            get {
                return this.payform_idFieldSpecified;
            }
            set {
                this.payform_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2062675021 ^ 2062581237));
            }
        }
        
        /// <remarks/>
        public string payform_name {
            get {
                return this.payform_nameField;
            }
            set {
                this.payform_nameField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1470338461)) ^ 1470235775));
            }
        }
        
        /// <remarks/>
        public string payform_account {
            get {
                return this.payform_accountField;
            }
            set {
                this.payform_accountField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1459295532 ^ 1459258578));
            }
        }
        
        /// <remarks/>
        public float value {
            // Reads 0 when the amount was absent. Check valueSpecified before treating 0 as a real
            // amount.
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2035247926 ^ -2035184626));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool valueSpecified {
            get {
                return this.valueFieldSpecified;
            }
            // Changing only the flag still raises PropertyChanged, so a listener can see
            // valueSpecified flip without any change to value.
            set {
                this.valueFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -638853442));
            }
        }
        
        /// <remarks/>
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1969079618)) ^ 1969020742));
            }
        }
        
        /// <remarks/>
        public string voucherNumber {
            get {
                return this.voucherNumberField;
            }
            set {
                this.voucherNumberField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446826656));
            }
        }
        
        /// <remarks/>
        public string giftCardNumber {
            get {
                return this.giftCardNumberField;
            }
            set {
                this.giftCardNumberField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1199695868 ^ 1199601090));
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    public class baseCurrencyType : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The float amounts below carry no unit of their own; only this string says which currency
        /// they are in.
        /// </summary>
        private string currencyField;
        
        /// <summary>
        /// Each cost and VAT amount is a float with its own Specified flag, so any subset may be
        /// present. For example, delivery_cost = 15 with delivery_costSpecified true and
        /// delivery_vatSpecified false gives a delivery cost of 15 with no delivery VAT.
        /// </summary>
        private float products_costField;
        
        private bool products_costFieldSpecified;
        
        private float delivery_costField;
        
        private bool delivery_costFieldSpecified;
        
        /// <summary>
        /// VAT amounts sit beside their costs but are stored separately. The class does no
        /// arithmetic, so the caller must derive any gross or net total, and only from fields whose
        /// flags are true.
        /// </summary>
        private float delivery_vatField;
        
        private bool delivery_vatFieldSpecified;
        
        private float payform_costField;
        
        private bool payform_costFieldSpecified;
        
        private float payform_vatField;
        
        private bool payform_vatFieldSpecified;
        
        /// <summary>
        /// Insurance uses the same cost and VAT pair layout as delivery and payform, with four
        /// flags across the two pairs.
        /// </summary>
        private float insurance_costField;
        
        private bool insurance_costFieldSpecified;
        
        private float insurance_vatField;
        
        private bool insurance_vatFieldSpecified;
        
        /// <remarks/>
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803419665));
            }
        }
        
        /// <remarks/>
        public float products_cost {
            get {
                return this.products_costField;
            }
            // Notifies whether or not products_costSpecified is true, so a listener may see an
            // amount that will not be serialized.
            set {
                this.products_costField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(665895765 ^ 665932043));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool products_costSpecified {
            get {
                return this.products_costFieldSpecified;
            }
            // Flag changes raise their own events, so setting an amount and then its flag produces
            // two notifications in the order the assignments are written.
            set {
                this.products_costFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1765373311 ^ -1765336835));
            }
        }
        
        /// <remarks/>
        public float delivery_cost {
            get {
                return this.delivery_costField;
            }
            set {
                this.delivery_costField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(47084210 ^ 47177758));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool delivery_costSpecified {
            get {
                return this.delivery_costFieldSpecified;
            }
            set {
                this.delivery_costFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(665895765 ^ 665932191));
            }
        }
        
        /// <remarks/>
        public float delivery_vat {
            get {
                return this.delivery_vatField;
            }
            set {
                this.delivery_vatField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(941202851 ^ 941100889));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool delivery_vatSpecified {
            get {
                return this.delivery_vatFieldSpecified;
            }
            set {
                this.delivery_vatFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1014335870 >> 4 ^ -63359874));
            }
        }
        
        /// <remarks/>
        public float payform_cost {
            get {
                return this.payform_costField;
            }
            // payform_cost is independent of prepaidType.payform_id. Linking a payment form's cost
            // to a prepayment is left to the caller.
            set {
                this.payform_costField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-408802824 << 6 ^ -393482940));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool payform_costSpecified {
            get {
                return this.payform_costFieldSpecified;
            }
            set {
                this.payform_costFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2008260996 ^ 2008167140));
            }
        }
        
        /// <remarks/>
        public float payform_vat {
            get {
                return this.payform_vatField;
            }
            set {
                this.payform_vatField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1707421300 ^ 1707392506));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool payform_vatSpecified {
            get {
                return this.payform_vatFieldSpecified;
            }
            set {
                this.payform_vatFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1595347558 ^ 1595310542));
            }
        }
        
        /// <remarks/>
        public float insurance_cost {
            get {
                return this.insurance_costField;
            }
            set {
                this.insurance_costField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1558996252 ^ 1559099087));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool insurance_costSpecified {
            get {
                return this.insurance_costFieldSpecified;
            }
            set {
                this.insurance_costFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-3362705 ^ -3333221));
            }
        }
        
        /// <remarks/>
        public float insurance_vat {
            get {
                return this.insurance_vatField;
            }
            // No range check is made, so negative or NaN amounts are stored and notified as given.
            set {
                this.insurance_vatField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-533091536 ^ -533184746));
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool insurance_vatSpecified {
            get {
                return this.insurance_vatFieldSpecified;
            }
            set {
                this.insurance_vatFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(296782995 - 122234325) ^ 174519034));
            }
        }

        /// <summary>
        /// This event is declared per class, like the others, so subscribers attach to each
        /// instance they care about.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // Same snapshot-then-invoke pattern as in the other classes. Each class has its own
            // copy of this helper, and no code is shared between them.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
