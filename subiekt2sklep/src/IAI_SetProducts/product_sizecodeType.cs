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
    public class product_sizecodeType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int weightField;
        
        private bool weightFieldSpecified;
        
        private float retail_priceField;
        
        private bool retail_priceFieldSpecified;
        
        private float retail_price_netField;
        
        private bool retail_price_netFieldSpecified;
        
        private float wholesale_priceField;
        
        private bool wholesale_priceFieldSpecified;
        
        private float wholesale_price_netField;
        
        private bool wholesale_price_netFieldSpecified;
        
        private float minimal_priceField;
        
        private bool minimal_priceFieldSpecified;
        
        private float minimal_price_netField;
        
        private bool minimal_price_netFieldSpecified;
        
        private float pos_priceField;
        
        private bool pos_priceFieldSpecified;
        
        private float pos_price_netField;
        
        private bool pos_price_netFieldSpecified;
        
        private float strikethrough_retail_priceField;
        
        private bool strikethrough_retail_priceFieldSpecified;
        
        private float strikethrough_retail_price_netField;
        
        private bool strikethrough_retail_price_netFieldSpecified;
        
        private float strikethrough_wholesale_priceField;
        
        private bool strikethrough_wholesale_priceFieldSpecified;
        
        private float strikethrough_wholesale_price_netField;
        
        private bool strikethrough_wholesale_price_netFieldSpecified;
        
        private quantityType quantityField;
        
        private shopDataType[] shops_size_attributesField;
        
        private string code_producerField;
        
        private string codeField;

        public event PropertyChangedEventHandler PropertyChanged;

        public int weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
                this.RaisePropertyChanged("weight");
            }
        }
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool weightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
                this.RaisePropertyChanged("weightSpecified");
            }
        }
        
        public float retail_price {
            get {
                return this.retail_priceField;
            }
            set {
                this.retail_priceField = value;
                this.RaisePropertyChanged("retail_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool retail_priceSpecified {
            get {
                return this.retail_priceFieldSpecified;
            }
            set {
                this.retail_priceFieldSpecified = value;
                this.RaisePropertyChanged("retail_priceSpecified");
            }
        }
        
        public float retail_price_net {
            get {
                return this.retail_price_netField;
            }
            set {
                this.retail_price_netField = value;
                this.RaisePropertyChanged("retail_price_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool retail_price_netSpecified {
            get {
                return this.retail_price_netFieldSpecified;
            }
            set {
                this.retail_price_netFieldSpecified = value;
                this.RaisePropertyChanged("retail_price_netSpecified");
            }
        }
        
        public float wholesale_price {
            get {
                return this.wholesale_priceField;
            }
            set {
                this.wholesale_priceField = value;
                this.RaisePropertyChanged("wholesale_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool wholesale_priceSpecified {
            get {
                return this.wholesale_priceFieldSpecified;
            }
            set {
                this.wholesale_priceFieldSpecified = value;
                this.RaisePropertyChanged("wholesale_priceSpecified");
            }
        }
        
        public float wholesale_price_net {
            get {
                return this.wholesale_price_netField;
            }
            set {
                this.wholesale_price_netField = value;
                this.RaisePropertyChanged("wholesale_price_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool wholesale_price_netSpecified {
            get {
                return this.wholesale_price_netFieldSpecified;
            }
            set {
                this.wholesale_price_netFieldSpecified = value;
                this.RaisePropertyChanged("wholesale_price_netSpecified");
            }
        }
        
        public float minimal_price {
            get {
                return this.minimal_priceField;
            }
            set {
                this.minimal_priceField = value;
                this.RaisePropertyChanged("minimal_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool minimal_priceSpecified {
            get {
                return this.minimal_priceFieldSpecified;
            }
            set {
                this.minimal_priceFieldSpecified = value;
                this.RaisePropertyChanged("minimal_priceSpecified");
            }
        }
        
        public float minimal_price_net {
            get {
                return this.minimal_price_netField;
            }
            set {
                this.minimal_price_netField = value;
                this.RaisePropertyChanged("minimal_price_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool minimal_price_netSpecified {
            get {
                return this.minimal_price_netFieldSpecified;
            }
            set {
                this.minimal_price_netFieldSpecified = value;
                this.RaisePropertyChanged("minimal_price_netSpecified");
            }
        }
        
        public float pos_price {
            get {
                return this.pos_priceField;
            }
            set {
                this.pos_priceField = value;
                this.RaisePropertyChanged("pos_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnore()]
        public bool pos_priceSpecified {
            get {
                return this.pos_priceFieldSpecified;
            }
            set {
                this.pos_priceFieldSpecified = value;
                this.RaisePropertyChanged("pos_priceSpecified");
            }
        }
        
        public float pos_price_net {
            get {
                return this.pos_price_netField;
            }
            set {
                this.pos_price_netField = value;
                this.RaisePropertyChanged("pos_price_net");
            }
        }

        [System.Xml.Serialization.SoapIgnore()]
        public bool pos_price_netSpecified {
            get {
                return this.pos_price_netFieldSpecified;
            }
            set {
                this.pos_price_netFieldSpecified = value;
                this.RaisePropertyChanged("pos_price_netSpecified");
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
        
        public quantityType quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        public shopDataType[] shops_size_attributes {
            get {
                return this.shops_size_attributesField;
            }
            set {
                this.shops_size_attributesField = value;
                this.RaisePropertyChanged("shops_size_attributes");
            }
        }
        
        public string code_producer {
            get {
                return this.code_producerField;
            }
            set {
                this.code_producerField = value;
                this.RaisePropertyChanged("code_producer");
            }
        }
        
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("code");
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
