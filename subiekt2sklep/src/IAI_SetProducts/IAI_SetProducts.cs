namespace subiekt2sklep.IAI_SetProducts {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    [System.Serializable()]
    public class auctionPricesConfigAutomatonDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private auctionsPricesConfigAutomatonPriceNameType price_nameField;
        
        private AuctionsPricesConfigAutomatonPriceSettingType price_settingField;
        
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
        
        public auctionsPricesConfigAutomatonPriceNameType price_name {
            get {
                return this.price_nameField;
            }
            set {
                this.price_nameField = value;
                this.RaisePropertyChanged("price_name");
            }
        }
        
        public AuctionsPricesConfigAutomatonPriceSettingType price_setting {
            get {
                return this.price_settingField;
            }
            set {
                this.price_settingField = value;
                this.RaisePropertyChanged("price_setting");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_settingSpecified {
            get {
                return this.price_settingFieldSpecified;
            }
            set {
                this.price_settingFieldSpecified = value;
                this.RaisePropertyChanged("price_settingSpecified");
            }
        }
        
        public grossNetType price_type {
            get {
                return this.price_typeField;
            }
            set {
                this.price_typeField = value;
                this.RaisePropertyChanged("price_type");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_typeSpecified {
            get {
                return this.price_typeFieldSpecified;
            }
            set {
                this.price_typeFieldSpecified = value;
                this.RaisePropertyChanged("price_typeSpecified");
            }
        }
        
        public float price_value {
            get {
                return this.price_valueField;
            }
            set {
                this.price_valueField = value;
                this.RaisePropertyChanged("price_value");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_valueSpecified {
            get {
                return this.price_valueFieldSpecified;
            }
            set {
                this.price_valueFieldSpecified = value;
                this.RaisePropertyChanged("price_valueSpecified");
            }
        }
        
        public string price_currency {
            get {
                return this.price_currencyField;
            }
            set {
                this.price_currencyField = value;
                this.RaisePropertyChanged("price_currency");
            }
        }
        
        public int price_shop {
            get {
                return this.price_shopField;
            }
            set {
                this.price_shopField = value;
                this.RaisePropertyChanged("price_shop");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_shopSpecified {
            get {
                return this.price_shopFieldSpecified;
            }
            set {
                this.price_shopFieldSpecified = value;
                this.RaisePropertyChanged("price_shopSpecified");
            }
        }
        
        public float margin_currency_value {
            get {
                return this.margin_currency_valueField;
            }
            set {
                this.margin_currency_valueField = value;
                this.RaisePropertyChanged("margin_currency_value");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_currency_valueSpecified {
            get {
                return this.margin_currency_valueFieldSpecified;
            }
            set {
                this.margin_currency_valueFieldSpecified = value;
                this.RaisePropertyChanged("margin_currency_valueSpecified");
            }
        }
        
        public string margin_currency_currency {
            get {
                return this.margin_currency_currencyField;
            }
            set {
                this.margin_currency_currencyField = value;
                this.RaisePropertyChanged("margin_currency_currency");
            }
        }
        
        public float margin_percent_value {
            get {
                return this.margin_percent_valueField;
            }
            set {
                this.margin_percent_valueField = value;
                this.RaisePropertyChanged("margin_percent_value");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_percent_valueSpecified {
            get {
                return this.margin_percent_valueFieldSpecified;
            }
            set {
                this.margin_percent_valueFieldSpecified = value;
                this.RaisePropertyChanged("margin_percent_valueSpecified");
            }
        }
        
        public float price_percent_minimal_value {
            get {
                return this.price_percent_minimal_valueField;
            }
            set {
                this.price_percent_minimal_valueField = value;
                this.RaisePropertyChanged("price_percent_minimal_value");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_percent_minimal_valueSpecified {
            get {
                return this.price_percent_minimal_valueFieldSpecified;
            }
            set {
                this.price_percent_minimal_valueFieldSpecified = value;
                this.RaisePropertyChanged("price_percent_minimal_valueSpecified");
            }
        }
        
        public string price_percent_minimal_currency {
            get {
                return this.price_percent_minimal_currencyField;
            }
            set {
                this.price_percent_minimal_currencyField = value;
                this.RaisePropertyChanged("price_percent_minimal_currency");
            }
        }
        
        public float price_minimal_value {
            get {
                return this.price_minimal_valueField;
            }
            set {
                this.price_minimal_valueField = value;
                this.RaisePropertyChanged("price_minimal_value");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_minimal_valueSpecified {
            get {
                return this.price_minimal_valueFieldSpecified;
            }
            set {
                this.price_minimal_valueFieldSpecified = value;
                this.RaisePropertyChanged("price_minimal_valueSpecified");
            }
        }
        
        public string price_minimal_currency {
            get {
                return this.price_minimal_currencyField;
            }
            set {
                this.price_minimal_currencyField = value;
                this.RaisePropertyChanged("price_minimal_currency");
            }
        }
        
        public string decimal_round_value {
            get {
                return this.decimal_round_valueField;
            }
            set {
                this.decimal_round_valueField = value;
                this.RaisePropertyChanged("decimal_round_value");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    [System.Serializable()]
    public class auctionTypes : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int auction_idField;
        
        private bool auction_idFieldSpecified;
        
        private int site_idField;
        
        private bool site_idFieldSpecified;
        
        private pricesConfigSimpleType prices_configField;
        
        private bool prices_configFieldSpecified;
        
        private auctionPricesConfigAutomatonDetails[] prices_config_automaton_detailsField;
        
        private auctionSize[] sizesField;
        
        public int auction_id {
            get {
                return this.auction_idField;
            }
            set {
                this.auction_idField = value;
                this.RaisePropertyChanged("auction_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool auction_idSpecified {
            get {
                return this.auction_idFieldSpecified;
            }
            set {
                this.auction_idFieldSpecified = value;
                this.RaisePropertyChanged("auction_idSpecified");
            }
        }
        
        public int site_id {
            get {
                return this.site_idField;
            }
            set {
                this.site_idField = value;
                this.RaisePropertyChanged("site_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool site_idSpecified {
            get {
                return this.site_idFieldSpecified;
            }
            set {
                this.site_idFieldSpecified = value;
                this.RaisePropertyChanged("site_idSpecified");
            }
        }
        
        public pricesConfigSimpleType prices_config {
            get {
                return this.prices_configField;
            }
            set {
                this.prices_configField = value;
                this.RaisePropertyChanged("prices_config");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool prices_configSpecified {
            get {
                return this.prices_configFieldSpecified;
            }
            set {
                this.prices_configFieldSpecified = value;
                this.RaisePropertyChanged("prices_configSpecified");
            }
        }
        
        public auctionPricesConfigAutomatonDetails[] prices_config_automaton_details {
            get {
                return this.prices_config_automaton_detailsField;
            }
            set {
                this.prices_config_automaton_detailsField = value;
                this.RaisePropertyChanged("prices_config_automaton_details");
            }
        }
        
        public auctionSize[] sizes {
            get {
                return this.sizesField;
            }
            set {
                this.sizesField = value;
                this.RaisePropertyChanged("sizes");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    [System.Serializable()]
    public class shopPriceComparerPriceType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private float priceField;
        
        private bool priceFieldSpecified;
        
        private float price_netField;
        
        private bool price_netFieldSpecified;
        
        private float price_percent_diffField;
        
        private bool price_percent_diffFieldSpecified;
        
        private priceRoundModeType price_round_modeField;
        
        private bool price_round_modeFieldSpecified;
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
                this.RaisePropertyChanged("idSpecified");
            }
        }
        
        public float price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
                this.RaisePropertyChanged("price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
                this.RaisePropertyChanged("priceSpecified");
            }
        }
        
        public float price_net {
            get {
                return this.price_netField;
            }
            set {
                this.price_netField = value;
                this.RaisePropertyChanged("price_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_netSpecified {
            get {
                return this.price_netFieldSpecified;
            }
            set {
                this.price_netFieldSpecified = value;
                this.RaisePropertyChanged("price_netSpecified");
            }
        }
        
        public float price_percent_diff {
            get {
                return this.price_percent_diffField;
            }
            set {
                this.price_percent_diffField = value;
                this.RaisePropertyChanged("price_percent_diff");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_percent_diffSpecified {
            get {
                return this.price_percent_diffFieldSpecified;
            }
            set {
                this.price_percent_diffFieldSpecified = value;
                this.RaisePropertyChanged("price_percent_diffSpecified");
            }
        }
        
        public priceRoundModeType price_round_mode {
            get {
                return this.price_round_modeField;
            }
            set {
                this.price_round_modeField = value;
                this.RaisePropertyChanged("price_round_mode");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_round_modeSpecified {
            get {
                return this.price_round_modeFieldSpecified;
            }
            set {
                this.price_round_modeFieldSpecified = value;
                this.RaisePropertyChanged("price_round_modeSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    [System.Serializable()]
    public class shopAuctionPriceType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int auction_idField;
        
        private bool auction_idFieldSpecified;
        
        private float priceField;
        
        private bool priceFieldSpecified;
        
        private int site_idField;
        
        private bool site_idFieldSpecified;
        
        private string size_idField;
        
        private float price_startField;
        
        private bool price_startFieldSpecified;
        
        private float price_start_netField;
        
        private bool price_start_netFieldSpecified;
        
        private float price_buy_nowField;
        
        private bool price_buy_nowFieldSpecified;
        
        private float price_buy_now_netField;
        
        private bool price_buy_now_netFieldSpecified;
        
        private float price_minimalField;
        
        private bool price_minimalFieldSpecified;
        
        private float price_minimal_netField;
        
        private bool price_minimal_netFieldSpecified;
        
        private string currencyField;
        
        public int auction_id {
            get {
                return this.auction_idField;
            }
            set {
                this.auction_idField = value;
                this.RaisePropertyChanged("auction_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool auction_idSpecified {
            get {
                return this.auction_idFieldSpecified;
            }
            set {
                this.auction_idFieldSpecified = value;
                this.RaisePropertyChanged("auction_idSpecified");
            }
        }
        
        public float price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
                this.RaisePropertyChanged("price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
                this.RaisePropertyChanged("priceSpecified");
            }
        }
        
        public int site_id {
            get {
                return this.site_idField;
            }
            set {
                this.site_idField = value;
                this.RaisePropertyChanged("site_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool site_idSpecified {
            get {
                return this.site_idFieldSpecified;
            }
            set {
                this.site_idFieldSpecified = value;
                this.RaisePropertyChanged("site_idSpecified");
            }
        }
        
        public string size_id {
            get {
                return this.size_idField;
            }
            set {
                this.size_idField = value;
                this.RaisePropertyChanged("size_id");
            }
        }
        
        public float price_start {
            get {
                return this.price_startField;
            }
            set {
                this.price_startField = value;
                this.RaisePropertyChanged("price_start");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_startSpecified {
            get {
                return this.price_startFieldSpecified;
            }
            set {
                this.price_startFieldSpecified = value;
                this.RaisePropertyChanged("price_startSpecified");
            }
        }
        
        public float price_start_net {
            get {
                return this.price_start_netField;
            }
            set {
                this.price_start_netField = value;
                this.RaisePropertyChanged("price_start_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_start_netSpecified {
            get {
                return this.price_start_netFieldSpecified;
            }
            set {
                this.price_start_netFieldSpecified = value;
                this.RaisePropertyChanged("price_start_netSpecified");
            }
        }
        
        public float price_buy_now {
            get {
                return this.price_buy_nowField;
            }
            set {
                this.price_buy_nowField = value;
                this.RaisePropertyChanged("price_buy_now");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_buy_nowSpecified {
            get {
                return this.price_buy_nowFieldSpecified;
            }
            set {
                this.price_buy_nowFieldSpecified = value;
                this.RaisePropertyChanged("price_buy_nowSpecified");
            }
        }
        
        public float price_buy_now_net {
            get {
                return this.price_buy_now_netField;
            }
            set {
                this.price_buy_now_netField = value;
                this.RaisePropertyChanged("price_buy_now_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_buy_now_netSpecified {
            get {
                return this.price_buy_now_netFieldSpecified;
            }
            set {
                this.price_buy_now_netFieldSpecified = value;
                this.RaisePropertyChanged("price_buy_now_netSpecified");
            }
        }
        
        public float price_minimal {
            get {
                return this.price_minimalField;
            }
            set {
                this.price_minimalField = value;
                this.RaisePropertyChanged("price_minimal");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_minimalSpecified {
            get {
                return this.price_minimalFieldSpecified;
            }
            set {
                this.price_minimalFieldSpecified = value;
                this.RaisePropertyChanged("price_minimalSpecified");
            }
        }
        
        public float price_minimal_net {
            get {
                return this.price_minimal_netField;
            }
            set {
                this.price_minimal_netField = value;
                this.RaisePropertyChanged("price_minimal_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_minimal_netSpecified {
            get {
                return this.price_minimal_netFieldSpecified;
            }
            set {
                this.price_minimal_netFieldSpecified = value;
                this.RaisePropertyChanged("price_minimal_netSpecified");
            }
        }
        
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
