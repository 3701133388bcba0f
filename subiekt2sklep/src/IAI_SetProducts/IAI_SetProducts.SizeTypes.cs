namespace subiekt2sklep.IAI_SetProducts {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public partial class shopSizeAttributesType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int shop_idField;
        
        private bool shop_idFieldSpecified;
        
        private float retail_priceField;
        
        private bool retail_priceFieldSpecified;
        
        private float wholesale_priceField;
        
        private bool wholesale_priceFieldSpecified;
        
        private float minimal_priceField;
        
        private bool minimal_priceFieldSpecified;
        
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
        
        private pricesConfigAutomatonDetailsType[] prices_config_automaton_detailsField;
        
        /// <remarks/>
        public int shop_id {
            get {
                return this.shop_idField;
            }
            set {
                this.shop_idField = value;
                this.RaisePropertyChanged("shop_id");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float retail_price {
            get {
                return this.retail_priceField;
            }
            set {
                this.retail_priceField = value;
                this.RaisePropertyChanged("retail_price");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool retail_priceSpecified {
            get {
                return this.retail_priceFieldSpecified;
            }
            set {
                this.retail_priceFieldSpecified = value;
                this.RaisePropertyChanged("retail_priceSpecified");
            }
        }
        
        /// <remarks/>
        public float wholesale_price {
            get {
                return this.wholesale_priceField;
            }
            set {
                this.wholesale_priceField = value;
                this.RaisePropertyChanged("wholesale_price");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_priceSpecified {
            get {
                return this.wholesale_priceFieldSpecified;
            }
            set {
                this.wholesale_priceFieldSpecified = value;
                this.RaisePropertyChanged("wholesale_priceSpecified");
            }
        }
        
        /// <remarks/>
        public float minimal_price {
            get {
                return this.minimal_priceField;
            }
            set {
                this.minimal_priceField = value;
                this.RaisePropertyChanged("minimal_price");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool minimal_priceSpecified {
            get {
                return this.minimal_priceFieldSpecified;
            }
            set {
                this.minimal_priceFieldSpecified = value;
                this.RaisePropertyChanged("minimal_priceSpecified");
            }
        }
        
        /// <remarks/>
        public float price_retail {
            get {
                return this.price_retailField;
            }
            set {
                this.price_retailField = value;
                this.RaisePropertyChanged("price_retail");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float price_retail_net {
            get {
                return this.price_retail_netField;
            }
            set {
                this.price_retail_netField = value;
                this.RaisePropertyChanged("price_retail_net");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float price_wholesale {
            get {
                return this.price_wholesaleField;
            }
            set {
                this.price_wholesaleField = value;
                this.RaisePropertyChanged("price_wholesale");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float price_wholesale_net {
            get {
                return this.price_wholesale_netField;
            }
            set {
                this.price_wholesale_netField = value;
                this.RaisePropertyChanged("price_wholesale_net");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float price_minimal {
            get {
                return this.price_minimalField;
            }
            set {
                this.price_minimalField = value;
                this.RaisePropertyChanged("price_minimal");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float price_minimal_net {
            get {
                return this.price_minimal_netField;
            }
            set {
                this.price_minimal_netField = value;
                this.RaisePropertyChanged("price_minimal_net");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float price_suggested {
            get {
                return this.price_suggestedField;
            }
            set {
                this.price_suggestedField = value;
                this.RaisePropertyChanged("price_suggested");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float price_suggested_net {
            get {
                return this.price_suggested_netField;
            }
            set {
                this.price_suggested_netField = value;
                this.RaisePropertyChanged("price_suggested_net");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float strikethrough_retail_price {
            get {
                return this.strikethrough_retail_priceField;
            }
            set {
                this.strikethrough_retail_priceField = value;
                this.RaisePropertyChanged("strikethrough_retail_price");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float strikethrough_retail_price_net {
            get {
                return this.strikethrough_retail_price_netField;
            }
            set {
                this.strikethrough_retail_price_netField = value;
                this.RaisePropertyChanged("strikethrough_retail_price_net");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float strikethrough_wholesale_price {
            get {
                return this.strikethrough_wholesale_priceField;
            }
            set {
                this.strikethrough_wholesale_priceField = value;
                this.RaisePropertyChanged("strikethrough_wholesale_price");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float strikethrough_wholesale_price_net {
            get {
                return this.strikethrough_wholesale_price_netField;
            }
            set {
                this.strikethrough_wholesale_price_netField = value;
                this.RaisePropertyChanged("strikethrough_wholesale_price_net");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public pricesConfigAutoDetailsType prices_config_auto_details {
            get {
                return this.prices_config_auto_detailsField;
            }
            set {
                this.prices_config_auto_detailsField = value;
                this.RaisePropertyChanged("prices_config_auto_details");
            }
        }
        
        /// <remarks/>
        public pricesConfigAutomatonDetailsType[] prices_config_automaton_details {
            get {
                return this.prices_config_automaton_detailsField;
            }
            set {
                this.prices_config_automaton_detailsField = value;
                this.RaisePropertyChanged("prices_config_automaton_details");
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public partial class auctionPriceTypeSize : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int auction_idField;
        
        private bool auction_idFieldSpecified;
        
        private int site_idField;
        
        private bool site_idFieldSpecified;
        
        private float priceField;
        
        private bool priceFieldSpecified;
        
        private float price_netField;
        
        private bool price_netFieldSpecified;
        
        /// <remarks/>
        public int auction_id {
            get {
                return this.auction_idField;
            }
            set {
                this.auction_idField = value;
                this.RaisePropertyChanged("auction_id");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public int site_id {
            get {
                return this.site_idField;
            }
            set {
                this.site_idField = value;
                this.RaisePropertyChanged("site_id");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
                this.RaisePropertyChanged("price");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float price_net {
            get {
                return this.price_netField;
            }
            set {
                this.price_netField = value;
                this.RaisePropertyChanged("price_net");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
