using System;
using System.Xml.Serialization;

// Ten kod źródłowy został automatycznie wygenerowany przez xsd, Wersja=4.8.4161.0.

namespace subiekt2sklep.IAI_SetProducts {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public partial class shopPldType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private float price_percent_diffField;
        
        private bool price_percent_diffFieldSpecified;
        
        private float wholesale_percent_diffField;
        
        private bool wholesale_percent_diffFieldSpecified;
        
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
        
        public float wholesale_percent_diff {
            get {
                return this.wholesale_percent_diffField;
            }
            set {
                this.wholesale_percent_diffField = value;
                this.RaisePropertyChanged("wholesale_percent_diff");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_percent_diffSpecified {
            get {
                return this.wholesale_percent_diffFieldSpecified;
            }
            set {
                this.wholesale_percent_diffFieldSpecified = value;
                this.RaisePropertyChanged("wholesale_percent_diffSpecified");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public partial class shopType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private yesNoType visibleField;
        
        private bool visibleFieldSpecified;
        
        private int shop_idField;
        
        private bool shop_idFieldSpecified;
        
        private shopPldType promotionField;
        
        private shopPldType discountField;
        
        private shopPldType distinguishedField;
        
        private shopPldType specialField;
        
        private shopAuctionPriceType[] auctions_pricesField;
        
        private shopPriceComparerPriceType[] price_comparers_pricesField;
        
        private float price_retailField;
        
        private bool price_retailFieldSpecified;
        
        private float price_retail_netField;
        
        private bool price_retail_netFieldSpecified;
        
        private float price_wholesaleField;
        
        private bool price_wholesaleFieldSpecified;
        
        private float price_wholesale_netField;
        
        private bool price_wholesale_netFieldSpecified;
        
        private float price_minimalField;
        
        private bool price_minimalFieldSpecified;
        
        private float price_minimal_netField;
        
        private bool price_minimal_netFieldSpecified;
        
        private pricesConfigType prices_configField;
        
        private bool prices_configFieldSpecified;
        
        private float price_suggestedField;
        
        private bool price_suggestedFieldSpecified;
        
        private float price_suggested_netField;
        
        private bool price_suggested_netFieldSpecified;
        
        private float strikethrough_retail_priceField;
        
        private bool strikethrough_retail_priceFieldSpecified;
        
        private float strikethrough_retail_price_netField;
        
        private bool strikethrough_retail_price_netFieldSpecified;
        
        private float strikethrough_wholesale_priceField;
        
        private bool strikethrough_wholesale_priceFieldSpecified;
        
        private float strikethrough_wholesale_price_netField;
        
        private bool strikethrough_wholesale_price_netFieldSpecified;
        
        private pricesConfigAutoDetailsType prices_config_auto_detailsField;
        
        private int prices_config_default_shopField;
        
        private bool prices_config_default_shopFieldSpecified;
        
        private priceRoundModeType price_round_modeField;
        
        private bool price_round_modeFieldSpecified;
        
        private pricesConfigAutomatonDetailsType[] prices_config_automaton_detailsField;
        
        private auctionTypes[] auctionsField;
        
        private bool auction_prices_such_as_the_shopField;
        
        private bool auction_prices_such_as_the_shopFieldSpecified;
        
        private pricecomparerTypes[] pricecomparersField;
        
        public yesNoType visible {
            get {
                return this.visibleField;
            }
            set {
                this.visibleField = value;
                this.RaisePropertyChanged("visible");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool visibleSpecified {
            get {
                return this.visibleFieldSpecified;
            }
            set {
                this.visibleFieldSpecified = value;
                this.RaisePropertyChanged("visibleSpecified");
            }
        }
        
        public int shop_id {
            get {
                return this.shop_idField;
            }
            set {
                this.shop_idField = value;
                this.RaisePropertyChanged("shop_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool shop_idSpecified {
            get {
                return this.shop_idFieldSpecified;
            }
            set {
                this.shop_idFieldSpecified = value;
                this.RaisePropertyChanged("shop_idSpecified");
            }
        }
        
        public shopPldType promotion {
            get {
                return this.promotionField;
            }
            set {
                this.promotionField = value;
                this.RaisePropertyChanged("promotion");
            }
        }
        
        public shopPldType discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
                this.RaisePropertyChanged("discount");
            }
        }
        
        public shopPldType distinguished {
            get {
                return this.distinguishedField;
            }
            set {
                this.distinguishedField = value;
                this.RaisePropertyChanged("distinguished");
            }
        }
        
        public shopPldType special {
            get {
                return this.specialField;
            }
            set {
                this.specialField = value;
                this.RaisePropertyChanged("special");
            }
        }
        
        public shopAuctionPriceType[] auctions_prices {
            get {
                return this.auctions_pricesField;
            }
            set {
                this.auctions_pricesField = value;
                this.RaisePropertyChanged("auctions_prices");
            }
        }
        
        public shopPriceComparerPriceType[] price_comparers_prices {
            get {
                return this.price_comparers_pricesField;
            }
            set {
                this.price_comparers_pricesField = value;
                this.RaisePropertyChanged("price_comparers_prices");
            }
        }
        
        public float price_retail {
            get {
                return this.price_retailField;
            }
            set {
                this.price_retailField = value;
                this.RaisePropertyChanged("price_retail");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_retailSpecified {
            get {
                return this.price_retailFieldSpecified;
            }
            set {
                this.price_retailFieldSpecified = value;
                this.RaisePropertyChanged("price_retailSpecified");
            }
        }
        
        public float price_retail_net {
            get {
                return this.price_retail_netField;
            }
            set {
                this.price_retail_netField = value;
                this.RaisePropertyChanged("price_retail_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_retail_netSpecified {
            get {
                return this.price_retail_netFieldSpecified;
            }
            set {
                this.price_retail_netFieldSpecified = value;
                this.RaisePropertyChanged("price_retail_netSpecified");
            }
        }
        
        public float price_wholesale {
            get {
                return this.price_wholesaleField;
            }
            set {
                this.price_wholesaleField = value;
                this.RaisePropertyChanged("price_wholesale");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_wholesaleSpecified {
            get {
                return this.price_wholesaleFieldSpecified;
            }
            set {
                this.price_wholesaleFieldSpecified = value;
                this.RaisePropertyChanged("price_wholesaleSpecified");
            }
        }
        
        public float price_wholesale_net {
            get {
                return this.price_wholesale_netField;
            }
            set {
                this.price_wholesale_netField = value;
                this.RaisePropertyChanged("price_wholesale_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_wholesale_netSpecified {
            get {
                return this.price_wholesale_netFieldSpecified;
            }
            set {
                this.price_wholesale_netFieldSpecified = value;
                this.RaisePropertyChanged("price_wholesale_netSpecified");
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
        
        public pricesConfigType prices_config {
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
        
        public float price_suggested {
            get {
                return this.price_suggestedField;
            }
            set {
                this.price_suggestedField = value;
                this.RaisePropertyChanged("price_suggested");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_suggestedSpecified {
            get {
                return this.price_suggestedFieldSpecified;
            }
            set {
                this.price_suggestedFieldSpecified = value;
                this.RaisePropertyChanged("price_suggestedSpecified");
            }
        }
        
        public float price_suggested_net {
            get {
                return this.price_suggested_netField;
            }
            set {
                this.price_suggested_netField = value;
                this.RaisePropertyChanged("price_suggested_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_suggested_netSpecified {
            get {
                return this.price_suggested_netFieldSpecified;
            }
            set {
                this.price_suggested_netFieldSpecified = value;
                this.RaisePropertyChanged("price_suggested_netSpecified");
            }
        }
        
        public float strikethrough_retail_price {
            get {
                return this.strikethrough_retail_priceField;
            }
            set {
                this.strikethrough_retail_priceField = value;
                this.RaisePropertyChanged("strikethrough_retail_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool strikethrough_retail_priceSpecified {
            get {
                return this.strikethrough_retail_priceFieldSpecified;
            }
            set {
                this.strikethrough_retail_priceFieldSpecified = value;
                this.RaisePropertyChanged("strikethrough_retail_priceSpecified");
            }
        }
        
        public float strikethrough_retail_price_net {
            get {
                return this.strikethrough_retail_price_netField;
            }
            set {
                this.strikethrough_retail_price_netField = value;
                this.RaisePropertyChanged("strikethrough_retail_price_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool strikethrough_retail_price_netSpecified {
            get {
                return this.strikethrough_retail_price_netFieldSpecified;
            }
            set {
                this.strikethrough_retail_price_netFieldSpecified = value;
                this.RaisePropertyChanged("strikethrough_retail_price_netSpecified");
            }
        }
        
        public float strikethrough_wholesale_price {
            get {
                return this.strikethrough_wholesale_priceField;
            }
            set {
                this.strikethrough_wholesale_priceField = value;
                this.RaisePropertyChanged("strikethrough_wholesale_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool strikethrough_wholesale_priceSpecified {
            get {
                return this.strikethrough_wholesale_priceFieldSpecified;
            }
            set {
                this.strikethrough_wholesale_priceFieldSpecified = value;
                this.RaisePropertyChanged("strikethrough_wholesale_priceSpecified");
            }
        }
        
        public float strikethrough_wholesale_price_net {
            get {
                return this.strikethrough_wholesale_price_netField;
            }
            set {
                this.strikethrough_wholesale_price_netField = value;
                this.RaisePropertyChanged("strikethrough_wholesale_price_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool strikethrough_wholesale_price_netSpecified {
            get {
                return this.strikethrough_wholesale_price_netFieldSpecified;
            }
            set {
                this.strikethrough_wholesale_price_netFieldSpecified = value;
                this.RaisePropertyChanged("strikethrough_wholesale_price_netSpecified");
            }
        }
        
        public pricesConfigAutoDetailsType prices_config_auto_details {
            get {
                return this.prices_config_auto_detailsField;
            }
            set {
                this.prices_config_auto_detailsField = value;
                this.RaisePropertyChanged("prices_config_auto_details");
            }
        }
        
        public int prices_config_default_shop {
            get {
                return this.prices_config_default_shopField;
            }
            set {
                this.prices_config_default_shopField = value;
                this.RaisePropertyChanged("prices_config_default_shop");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool prices_config_default_shopSpecified {
            get {
                return this.prices_config_default_shopFieldSpecified;
            }
            set {
                this.prices_config_default_shopFieldSpecified = value;
                this.RaisePropertyChanged("prices_config_default_shopSpecified");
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
        
        public pricesConfigAutomatonDetailsType[] prices_config_automaton_details {
            get {
                return this.prices_config_automaton_detailsField;
            }
            set {
                this.prices_config_automaton_detailsField = value;
                this.RaisePropertyChanged("prices_config_automaton_details");
            }
        }
        
        public auctionTypes[] auctions {
            get {
                return this.auctionsField;
            }
            set {
                this.auctionsField = value;
                this.RaisePropertyChanged("auctions");
            }
        }
        
        public bool auction_prices_such_as_the_shop {
            get {
                return this.auction_prices_such_as_the_shopField;
            }
            set {
                this.auction_prices_such_as_the_shopField = value;
                this.RaisePropertyChanged("auction_prices_such_as_the_shop");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool auction_prices_such_as_the_shopSpecified {
            get {
                return this.auction_prices_such_as_the_shopFieldSpecified;
            }
            set {
                this.auction_prices_such_as_the_shopFieldSpecified = value;
                this.RaisePropertyChanged("auction_prices_such_as_the_shopSpecified");
            }
        }
        
        public pricecomparerTypes[] pricecomparers {
            get {
                return this.pricecomparersField;
            }
            set {
                this.pricecomparersField = value;
                this.RaisePropertyChanged("pricecomparers");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public partial class pricesConfigAutoDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private scpOptionType optionField;
        
        private float priceField;
        
        private bool priceFieldSpecified;
        
        private string currencyField;
        
        private float margin_retail_priceField;
        
        private bool margin_retail_priceFieldSpecified;
        
        private string margin_retail_currencyField;
        
        private float margin_wholesale_priceField;
        
        private bool margin_wholesale_priceFieldSpecified;
        
        private string margin_wholesale_currencyField;
        
        private float margin_minimal_priceField;
        
        private bool margin_minimal_priceFieldSpecified;
        
        private string margin_minimal_currencyField;
        
        public scpOptionType option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
                this.RaisePropertyChanged("option");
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
        
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        public float margin_retail_price {
            get {
                return this.margin_retail_priceField;
            }
            set {
                this.margin_retail_priceField = value;
                this.RaisePropertyChanged("margin_retail_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_retail_priceSpecified {
            get {
                return this.margin_retail_priceFieldSpecified;
            }
            set {
                this.margin_retail_priceFieldSpecified = value;
                this.RaisePropertyChanged("margin_retail_priceSpecified");
            }
        }
        
        public string margin_retail_currency {
            get {
                return this.margin_retail_currencyField;
            }
            set {
                this.margin_retail_currencyField = value;
                this.RaisePropertyChanged("margin_retail_currency");
            }
        }
        
        public float margin_wholesale_price {
            get {
                return this.margin_wholesale_priceField;
            }
            set {
                this.margin_wholesale_priceField = value;
                this.RaisePropertyChanged("margin_wholesale_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_wholesale_priceSpecified {
            get {
                return this.margin_wholesale_priceFieldSpecified;
            }
            set {
                this.margin_wholesale_priceFieldSpecified = value;
                this.RaisePropertyChanged("margin_wholesale_priceSpecified");
            }
        }
        
        public string margin_wholesale_currency {
            get {
                return this.margin_wholesale_currencyField;
            }
            set {
                this.margin_wholesale_currencyField = value;
                this.RaisePropertyChanged("margin_wholesale_currency");
            }
        }
        
        public float margin_minimal_price {
            get {
                return this.margin_minimal_priceField;
            }
            set {
                this.margin_minimal_priceField = value;
                this.RaisePropertyChanged("margin_minimal_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_minimal_priceSpecified {
            get {
                return this.margin_minimal_priceFieldSpecified;
            }
            set {
                this.margin_minimal_priceFieldSpecified = value;
                this.RaisePropertyChanged("margin_minimal_priceSpecified");
            }
        }
        
        public string margin_minimal_currency {
            get {
                return this.margin_minimal_currencyField;
            }
            set {
                this.margin_minimal_currencyField = value;
                this.RaisePropertyChanged("margin_minimal_currency");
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
