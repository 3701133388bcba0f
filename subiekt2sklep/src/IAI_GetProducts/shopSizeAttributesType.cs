namespace subiekt2sklep.IAI_GetProducts {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    public class shopSizeAttributesType : System.ComponentModel.INotifyPropertyChanged {
        
        private string size_idField;
        
        private string size_nameField;
        
        private string product_sizecodeField;
        
        private float price_retailField;
        
        private bool price_retailFieldSpecified;
        
        private float price_wholesaleField;
        
        private bool price_wholesaleFieldSpecified;
        
        private float price_minimalField;
        
        private bool price_minimalFieldSpecified;
        
        private float price_suggestedField;
        
        private bool price_suggestedFieldSpecified;
        
        private float strikethrough_retail_priceField;
        
        private bool strikethrough_retail_priceFieldSpecified;
        
        private float strikethrough_wholesale_priceField;
        
        private bool strikethrough_wholesale_priceFieldSpecified;
        
        private pricesConfigAutoDetailsType prices_config_auto_detailsField;
        
        /// <remarks/>
        public string size_id {
            get {
                return this.size_idField;
            }
            set {
                this.size_idField = value;
                this.RaisePropertyChanged("size_id");
            }
        }
        
        /// <remarks/>
        public string size_name {
            get {
                return this.size_nameField;
            }
            set {
                this.size_nameField = value;
                this.RaisePropertyChanged("size_name");
            }
        }
        
        /// <remarks/>
        public string product_sizecode {
            get {
                return this.product_sizecodeField;
            }
            set {
                this.product_sizecodeField = value;
                this.RaisePropertyChanged("product_sizecode");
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
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
