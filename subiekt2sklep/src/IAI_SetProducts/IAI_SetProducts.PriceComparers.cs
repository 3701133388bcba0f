namespace subiekt2sklep.IAI_SetProducts {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public class stockType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int stock_idField;
        
        private decimal quantityField;
        
        private bool quantityFieldSpecified;
        
        private decimal quantity_addField;
        
        private bool quantity_addFieldSpecified;
        
        private decimal quantity_substractField;
        
        private bool quantity_substractFieldSpecified;
        
        private int location_idField;
        
        private bool location_idFieldSpecified;
        
        private string location_text_idField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;

        public int stock_id {
            get {
                return this.stock_idField;
            }
            set {
                this.stock_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-540666522 ^ -540606036));
            }
        }
        
        public decimal quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1967875567 + 721322830) ^ -1605829575));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool quantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1558996252 ^ 1559064579));
            }
        }
        
        public decimal quantity_add {
            get {
                return this.quantity_addField;
            }
            set {
                this.quantity_addField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-265719740 ^ -265791556));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool quantity_addSpecified {
            get {
                return this.quantity_addFieldSpecified;
            }
            set {
                this.quantity_addFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(378753358 ^ 378698074));
            }
        }
        
        public decimal quantity_substract {
            get {
                return this.quantity_substractField;
            }
            set {
                this.quantity_substractField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1707421300 ^ 1707345462));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool quantity_substractSpecified {
            get {
                return this.quantity_substractFieldSpecified;
            }
            set {
                this.quantity_substractFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1200021013)) ^ 1200092799));
            }
        }
        
        public int location_id {
            get {
                return this.location_idField;
            }
            set {
                this.location_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-89649965 << 2 ^ -358540312));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool location_idSpecified {
            get {
                return this.location_idFieldSpecified;
            }
            set {
                this.location_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1558996252 ^ 1559055781));
            }
        }
        
        public string location_text_id {
            get {
                return this.location_text_idField;
            }
            set {
                this.location_text_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1328130414 ^ 1328054660));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler prev;
                
                propertyChanged = this.propertyChangedField;
                do {
                    prev = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler combined = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(prev, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, combined, prev);
                }
                while ((propertyChanged != prev));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler prev;
                
                propertyChanged = this.propertyChangedField;
                do {
                    prev = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(prev, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, removed, prev);
                }
                while ((propertyChanged != prev));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public class pricecomparersPricesConfigAutomatonDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private pricesConfigAutomatonPriceSettingType price_settingField;
        
        private bool price_settingFieldSpecified;
        
        private grossNetType price_typeField;
        
        private bool price_typeFieldSpecified;
        
        private float price_valueField;
        
        private bool price_valueFieldSpecified;
        
        private string price_currencyField;
        
        private int price_shopField;
        
        private bool price_shopFieldSpecified;
        
        private float margin_currency_valueField;
        
        private bool margin_currency_valueFieldSpecified;
        
        private string margin_currency_currencyField;
        
        private float margin_percent_valueField;
        
        private bool margin_percent_valueFieldSpecified;
        
        private float price_percent_minimal_valueField;
        
        private bool price_percent_minimal_valueFieldSpecified;
        
        private string price_percent_minimal_currencyField;
        
        private float price_minimal_valueField;
        
        private bool price_minimal_valueFieldSpecified;
        
        private string price_minimal_currencyField;
        
        private string decimal_round_valueField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;

        public pricesConfigAutomatonPriceSettingType price_setting {
            get {
                return this.price_settingField;
            }
            set {
                this.price_settingField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1008662170 ^ -1008721816));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_settingSpecified {
            get {
                return this.price_settingFieldSpecified;
            }
            set {
                this.price_settingFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062472402));
            }
        }
        
        public grossNetType price_type {
            get {
                return this.price_typeField;
            }
            set {
                this.price_typeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-951040804 ^ 950964863));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_typeSpecified {
            get {
                return this.price_typeFieldSpecified;
            }
            set {
                this.price_typeFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-901068634 ^ -900996654));
            }
        }
        
        public float price_value {
            get {
                return this.price_valueField;
            }
            set {
                this.price_valueField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-266244901 ^ -266320571));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_valueSpecified {
            get {
                return this.price_valueFieldSpecified;
            }
            set {
                this.price_valueFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-266244901 ^ -266320541));
            }
        }
        
        public string price_currency {
            get {
                return this.price_currencyField;
            }
            set {
                this.price_currencyField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1906105330 ^ -1906176534));
            }
        }
        
        public int price_shop {
            get {
                return this.price_shopField;
            }
            set {
                this.price_shopField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1506646014 << 6 ^ -1935988092));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_shopSpecified {
            get {
                return this.price_shopFieldSpecified;
            }
            set {
                this.price_shopFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1497657066 << 5 ^ -680326948));
            }
        }
        
        public float margin_currency_value {
            get {
                return this.margin_currency_valueField;
            }
            set {
                this.margin_currency_valueField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1884538447 ^ -1884482569));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_currency_valueSpecified {
            get {
                return this.margin_currency_valueFieldSpecified;
            }
            set {
                this.margin_currency_valueFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755145926));
            }
        }
        
        public string margin_currency_currency {
            get {
                return this.margin_currency_currencyField;
            }
            set {
                this.margin_currency_currencyField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1614874753 ^ -161470050 ^ -1776284757));
            }
        }
        
        public float margin_percent_value {
            get {
                return this.margin_percent_valueField;
            }
            set {
                this.margin_percent_valueField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1459295532 ^ 1459240900));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_percent_valueSpecified {
            get {
                return this.margin_percent_valueFieldSpecified;
            }
            set {
                this.margin_percent_valueFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1149916922 ^ 1149992430));
            }
        }
        
        public float price_percent_minimal_value {
            get {
                return this.price_percent_minimal_valueField;
            }
            set {
                this.price_percent_minimal_valueField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(199059569 << 1 ^ 398195632));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_percent_minimal_valueSpecified {
            get {
                return this.price_percent_minimal_valueFieldSpecified;
            }
            set {
                this.price_percent_minimal_valueFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(301014465 ^ 300955213));
            }
        }
        
        public string price_percent_minimal_currency {
            get {
                return this.price_percent_minimal_currencyField;
            }
            set {
                this.price_percent_minimal_currencyField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1696671346 >> 6 ^ -26586946));
            }
        }
        
        public float price_minimal_value {
            get {
                return this.price_minimal_valueField;
            }
            set {
                this.price_minimal_valueField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(589082374 ^ -861085241 ^ -273587495));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_minimal_valueSpecified {
            get {
                return this.price_minimal_valueFieldSpecified;
            }
            set {
                this.price_minimal_valueFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1830681483 ^ -1830606793));
            }
        }
        
        public string price_minimal_currency {
            get {
                return this.price_minimal_currencyField;
            }
            set {
                this.price_minimal_currencyField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1128437972 ^ -1128510638));
            }
        }
        
        public string decimal_round_value {
            get {
                return this.decimal_round_valueField;
            }
            set {
                this.decimal_round_valueField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1985284773 ^ 1985226251));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler prev;
                
                propertyChanged = this.propertyChangedField;
                do {
                    prev = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler combined = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(prev, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, combined, prev);
                }
                while ((propertyChanged != prev));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler prev;
                
                propertyChanged = this.propertyChangedField;
                do {
                    prev = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(prev, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, removed, prev);
                }
                while ((propertyChanged != prev));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public class pricecomparerTypes : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int pricecomparer_idField;
        
        private bool pricecomparer_idFieldSpecified;
        
        private string pricecomparer_nameField;
        
        private pricesConfigSimpleType prices_configField;
        
        private bool prices_configFieldSpecified;
        
        private pricecomparersPricesConfigAutomatonDetails prices_config_automaton_detailsField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;

        public int pricecomparer_id {
            get {
                return this.pricecomparer_idField;
            }
            set {
                this.pricecomparer_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1058333374 ^ -1058393703));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool pricecomparer_idSpecified {
            get {
                return this.pricecomparer_idFieldSpecified;
            }
            set {
                this.pricecomparer_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-3362705 ^ -3302253));
            }
        }
        
        public string pricecomparer_name {
            get {
                return this.pricecomparer_nameField;
            }
            set {
                this.pricecomparer_nameField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1696788732 ^ -1696849359));
            }
        }
        
        public pricesConfigSimpleType prices_config {
            get {
                return this.prices_configField;
            }
            set {
                this.prices_configField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1128437972 ^ -1128510858));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool prices_configSpecified {
            get {
                return this.prices_configFieldSpecified;
            }
            set {
                this.prices_configFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-522037702 + -1150407497) ^ -1672368247));
            }
        }
        
        public pricecomparersPricesConfigAutomatonDetails prices_config_automaton_details {
            get {
                return this.prices_config_automaton_detailsField;
            }
            set {
                this.prices_config_automaton_detailsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1325884712 ^ -1325811856));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler prev;
                
                propertyChanged = this.propertyChangedField;
                do {
                    prev = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler combined = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(prev, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, combined, prev);
                }
                while ((propertyChanged != prev));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler prev;
                
                propertyChanged = this.propertyChangedField;
                do {
                    prev = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(prev, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, removed, prev);
                }
                while ((propertyChanged != prev));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public class auctionSize : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string size_idField;
        
        private string size_nameField;
        
        private auctionPricesConfigAutomatonDetails[] prices_config_automaton_detailsField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;

        public string size_id {
            get {
                return this.size_idField;
            }
            set {
                this.size_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-964981894 ^ -965042674));
            }
        }
        
        public string size_name {
            get {
                return this.size_nameField;
            }
            set {
                this.size_nameField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-581087143 ^ -581141069));
            }
        }
        
        public auctionPricesConfigAutomatonDetails[] prices_config_automaton_details {
            get {
                return this.prices_config_automaton_detailsField;
            }
            set {
                this.prices_config_automaton_detailsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1328130414 ^ 1328055494));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler prev;
                
                propertyChanged = this.propertyChangedField;
                do {
                    prev = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler combined = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(prev, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, combined, prev);
                }
                while ((propertyChanged != prev));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler prev;
                
                propertyChanged = this.propertyChangedField;
                do {
                    prev = propertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(prev, value)));
                    propertyChanged = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, removed, prev);
                }
                while ((propertyChanged != prev));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
