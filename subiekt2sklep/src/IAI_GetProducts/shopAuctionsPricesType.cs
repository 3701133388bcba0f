namespace subiekt2sklep.IAI_GetProducts {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class shopAuctionsPricesType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int auction_idField;
        
        private bool auction_idFieldSpecified;
        
        private int site_idField;
        
        private bool site_idFieldSpecified;
        
        private string size_idField;
        
        private float price_buy_nowField;
        
        private bool price_buy_nowFieldSpecified;
        
        private float price_minimalField;
        
        private bool price_minimalFieldSpecified;
        
        private float price_startField;
        
        private bool price_startFieldSpecified;
        
        /// <remarks/>
        public int auction_id {
            get { return auction_idField; }
            set {
                auction_idField = value;
                this.RaisePropertyChanged("auction_id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool auction_idSpecified {
            get { return auction_idFieldSpecified; }
            set {
                auction_idFieldSpecified = value;
                this.RaisePropertyChanged("auction_idSpecified");
            }
        }
        
        /// <remarks/>
        public int site_id {
            get { return site_idField; }
            set {
                site_idField = value;
                this.RaisePropertyChanged("site_id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool site_idSpecified {
            get { return site_idFieldSpecified; }
            set {
                site_idFieldSpecified = value;
                this.RaisePropertyChanged("site_idSpecified");
            }
        }
        
        /// <remarks/>
        public string size_id {
            get { return size_idField; }
            set {
                size_idField = value;
                this.RaisePropertyChanged("size_id");
            }
        }
        
        /// <remarks/>
        public float price_buy_now {
            get { return price_buy_nowField; }
            set {
                price_buy_nowField = value;
                this.RaisePropertyChanged("price_buy_now");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_buy_nowSpecified {
            get { return price_buy_nowFieldSpecified; }
            set {
                price_buy_nowFieldSpecified = value;
                this.RaisePropertyChanged("price_buy_nowSpecified");
            }
        }
        
        /// <remarks/>
        public float price_minimal {
            get { return price_minimalField; }
            set {
                price_minimalField = value;
                this.RaisePropertyChanged("price_minimal");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_minimalSpecified {
            get { return price_minimalFieldSpecified; }
            set {
                price_minimalFieldSpecified = value;
                this.RaisePropertyChanged("price_minimalSpecified");
            }
        }
        
        /// <remarks/>
        public float price_start {
            get { return price_startField; }
            set {
                price_startField = value;
                this.RaisePropertyChanged("price_start");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_startSpecified {
            get { return price_startFieldSpecified; }
            set {
                price_startFieldSpecified = value;
                this.RaisePropertyChanged("price_startSpecified");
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
