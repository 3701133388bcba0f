namespace subiekt2sklep.IAI_GetProducts {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class auctionTypes : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int auction_idField;
        
        private bool auction_idFieldSpecified;
        
        private int site_idField;
        
        private bool site_idFieldSpecified;
        
        private string prices_configField;
        
        private auctionPricesConfigAutomatonDetails[] prices_config_automaton_detailsField;
        
        private auctionSize[] sizesField;
        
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
        public string prices_config {
            get { return prices_configField; }
            set {
                prices_configField = value;
                this.RaisePropertyChanged("prices_config");
            }
        }
        
        /// <remarks/>
        public auctionPricesConfigAutomatonDetails[] prices_config_automaton_details {
            get { return prices_config_automaton_detailsField; }
            set {
                prices_config_automaton_detailsField = value;
                this.RaisePropertyChanged("prices_config_automaton_details");
            }
        }
        
        /// <remarks/>
        public auctionSize[] sizes {
            get { return sizesField; }
            set {
                sizesField = value;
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
}
