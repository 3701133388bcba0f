namespace subiekt2sklep.IAI_GetProducts {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    public class pricesConfigAutoDetailsType : System.ComponentModel.INotifyPropertyChanged {
        
        private string optionField;
        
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
        
        /// <remarks/>
        public string option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
                this.RaisePropertyChanged("option");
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
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        /// <remarks/>
        public float margin_retail_price {
            get {
                return this.margin_retail_priceField;
            }
            set {
                this.margin_retail_priceField = value;
                this.RaisePropertyChanged("margin_retail_price");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public string margin_retail_currency {
            get {
                return this.margin_retail_currencyField;
            }
            set {
                this.margin_retail_currencyField = value;
                this.RaisePropertyChanged("margin_retail_currency");
            }
        }
        
        /// <remarks/>
        public float margin_wholesale_price {
            get {
                return this.margin_wholesale_priceField;
            }
            set {
                this.margin_wholesale_priceField = value;
                this.RaisePropertyChanged("margin_wholesale_price");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public string margin_wholesale_currency {
            get {
                return this.margin_wholesale_currencyField;
            }
            set {
                this.margin_wholesale_currencyField = value;
                this.RaisePropertyChanged("margin_wholesale_currency");
            }
        }
        
        /// <remarks/>
        public float margin_minimal_price {
            get {
                return this.margin_minimal_priceField;
            }
            set {
                this.margin_minimal_priceField = value;
                this.RaisePropertyChanged("margin_minimal_price");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public string margin_minimal_currency {
            get {
                return this.margin_minimal_currencyField;
            }
            set {
                this.margin_minimal_currencyField = value;
                this.RaisePropertyChanged("margin_minimal_currency");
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
