namespace subiekt2sklep.IAI_GetProducts {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class auctionPricesConfigAutomatonDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string price_nameField;
        
        private string price_settingField;
        
        private string price_typeField;
        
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
        
        /// <remarks/>
        public string price_name {
            get { return price_nameField; }
            set {
                price_nameField = value;
                this.RaisePropertyChanged("price_name");
            }
        }
        
        /// <remarks/>
        public string price_setting {
            get { return price_settingField; }
            set {
                price_settingField = value;
                this.RaisePropertyChanged("price_setting");
            }
        }
        
        /// <remarks/>
        public string price_type {
            get { return price_typeField; }
            set {
                price_typeField = value;
                this.RaisePropertyChanged("price_type");
            }
        }
        
        /// <remarks/>
        public float price_value {
            get { return price_valueField; }
            set {
                price_valueField = value;
                this.RaisePropertyChanged("price_value");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_valueSpecified {
            get { return price_valueFieldSpecified; }
            set {
                price_valueFieldSpecified = value;
                this.RaisePropertyChanged("price_valueSpecified");
            }
        }
        
        /// <remarks/>
        public string price_currency {
            get { return price_currencyField; }
            set {
                price_currencyField = value;
                this.RaisePropertyChanged("price_currency");
            }
        }
        
        /// <remarks/>
        public int price_shop {
            get { return price_shopField; }
            set {
                price_shopField = value;
                this.RaisePropertyChanged("price_shop");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_shopSpecified {
            get { return price_shopFieldSpecified; }
            set {
                price_shopFieldSpecified = value;
                this.RaisePropertyChanged("price_shopSpecified");
            }
        }
        
        /// <remarks/>
        public float margin_currency_value {
            get { return margin_currency_valueField; }
            set {
                margin_currency_valueField = value;
                this.RaisePropertyChanged("margin_currency_value");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_currency_valueSpecified {
            get { return margin_currency_valueFieldSpecified; }
            set {
                margin_currency_valueFieldSpecified = value;
                this.RaisePropertyChanged("margin_currency_valueSpecified");
            }
        }
        
        /// <remarks/>
        public string margin_currency_currency {
            get { return margin_currency_currencyField; }
            set {
                margin_currency_currencyField = value;
                this.RaisePropertyChanged("margin_currency_currency");
            }
        }
        
        /// <remarks/>
        public float margin_percent_value {
            get { return margin_percent_valueField; }
            set {
                margin_percent_valueField = value;
                this.RaisePropertyChanged("margin_percent_value");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_percent_valueSpecified {
            get { return margin_percent_valueFieldSpecified; }
            set {
                margin_percent_valueFieldSpecified = value;
                this.RaisePropertyChanged("margin_percent_valueSpecified");
            }
        }
        
        /// <remarks/>
        public float price_percent_minimal_value {
            get { return price_percent_minimal_valueField; }
            set {
                price_percent_minimal_valueField = value;
                this.RaisePropertyChanged("price_percent_minimal_value");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_percent_minimal_valueSpecified {
            get { return price_percent_minimal_valueFieldSpecified; }
            set {
                price_percent_minimal_valueFieldSpecified = value;
                this.RaisePropertyChanged("price_percent_minimal_valueSpecified");
            }
        }
        
        /// <remarks/>
        public string price_percent_minimal_currency {
            get { return price_percent_minimal_currencyField; }
            set {
                price_percent_minimal_currencyField = value;
                this.RaisePropertyChanged("price_percent_minimal_currency");
            }
        }
        
        /// <remarks/>
        public float price_minimal_value {
            get { return price_minimal_valueField; }
            set {
                price_minimal_valueField = value;
                this.RaisePropertyChanged("price_minimal_value");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_minimal_valueSpecified {
            get { return price_minimal_valueFieldSpecified; }
            set {
                price_minimal_valueFieldSpecified = value;
                this.RaisePropertyChanged("price_minimal_valueSpecified");
            }
        }
        
        /// <remarks/>
        public string price_minimal_currency {
            get { return price_minimal_currencyField; }
            set {
                price_minimal_currencyField = value;
                this.RaisePropertyChanged("price_minimal_currency");
            }
        }
        
        /// <remarks/>
        public string decimal_round_value {
            get { return decimal_round_valueField; }
            set {
                decimal_round_valueField = value;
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
}
