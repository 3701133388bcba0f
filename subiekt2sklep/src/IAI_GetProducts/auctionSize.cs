namespace subiekt2sklep.IAI_GetProducts {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class auctionSize : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string size_idField;
        
        private string size_nameField;
        
        private auctionPricesConfigAutomatonDetails[] prices_config_automaton_detailsField;
        
        /// <remarks/>
        public string size_id {
            get { return size_idField; }
            set {
                size_idField = value;
                this.RaisePropertyChanged("size_id");
            }
        }
        
        /// <remarks/>
        public string size_name {
            get { return size_nameField; }
            set {
                size_nameField = value;
                this.RaisePropertyChanged("size_name");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
