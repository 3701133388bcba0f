namespace subiekt2sklep.IAI_SetProducts {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public class shopDataType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int shop_idField;
        
        private bool shop_idFieldSpecified;
        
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

        public event PropertyChangedEventHandler PropertyChanged;
        
        public int shop_id {
            get {
                return this.shop_idField;
            }
            set {
                this.shop_idField = value;
                this.RaisePropertyChanged("shop_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool shop_idSpecified {
            get {
                return this.shop_idFieldSpecified;
            }
            set {
                this.shop_idFieldSpecified = value;
                this.RaisePropertyChanged("shop_idSpecified");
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
        
        [System.Xml.Serialization.SoapIgnore()]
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
        
        [System.Xml.Serialization.SoapIgnore()]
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
        
        [System.Xml.Serialization.SoapIgnore()]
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
        
        [System.Xml.Serialization.SoapIgnore()]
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
        
        [System.Xml.Serialization.SoapIgnore()]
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
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool price_minimal_netSpecified {
            get {
                return this.price_minimal_netFieldSpecified;
            }
            set {
                this.price_minimal_netFieldSpecified = value;
                this.RaisePropertyChanged("price_minimal_netSpecified");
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
        
        [System.Xml.Serialization.SoapIgnore()]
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
        
        [System.Xml.Serialization.SoapIgnore()]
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
        
        [System.Xml.Serialization.SoapIgnore()]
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
        
        [System.Xml.Serialization.SoapIgnore()]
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
        
        [System.Xml.Serialization.SoapIgnore()]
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
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool strikethrough_wholesale_price_netSpecified {
            get {
                return this.strikethrough_wholesale_price_netFieldSpecified;
            }
            set {
                this.strikethrough_wholesale_price_netFieldSpecified = value;
                this.RaisePropertyChanged("strikethrough_wholesale_price_netSpecified");
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
