namespace subiekt2sklep.IAI_SetOrders {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setOrders")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class orderType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string order_idField;
        
        private int order_snField;
        
        private bool order_snFieldSpecified;
        
        private string order_statusField;
        
        private apiFlagType api_flagField;
        
        private bool api_flagFieldSpecified;
        
        private string api_noteField;
        
        private string client_noteField;
        
        private string deliverer_noteField;
        
        private string order_noteField;
        
        private productType[] productsField;
        
        private paymentType payment_typeField;
        
        private bool payment_typeFieldSpecified;
        
        private bool ignore_bridgeField;
        
        private bool ignore_bridgeFieldSpecified;
        
        private float currency_panel_rateField;
        
        private bool currency_panel_rateFieldSpecified;
        
        private string invoice_requestedField;
        
        public string order_id {
            get {
                return this.order_idField;
            }
            set {
                this.order_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(19939790 ^ 19993446));
            }
        }
        
        public int order_sn {
            get {
                return this.order_snField;
            }
            set {
                this.order_snField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-995487063 ^ -995409899));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool order_snSpecified {
            get {
                return this.order_snFieldSpecified;
            }
            set {
                this.order_snFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1647623254 >> 5 ^ -51443347));
            }
        }
        
        public string order_status {
            get {
                return this.order_statusField;
            }
            set {
                this.order_statusField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(19939790 ^ 19993374));
            }
        }
        
        public apiFlagType api_flag {
            get {
                return this.api_flagField;
            }
            set {
                this.api_flagField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1662317388 ^ -1662361822));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool api_flagSpecified {
            get {
                return this.api_flagFieldSpecified;
            }
            set {
                this.api_flagFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1872441018 ^ 1872395536));
            }
        }
        
        public string api_note {
            get {
                return this.api_noteField;
            }
            set {
                this.api_noteField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(786017094 + 1356311119) ^ 2142242373));
            }
        }
        
        public string client_note {
            get {
                return this.client_noteField;
            }
            set {
                this.client_noteField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1058333374 ^ -1058386267));
            }
        }
        
        public string deliverer_note {
            get {
                return this.deliverer_noteField;
            }
            set {
                this.deliverer_noteField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1662317388 ^ -1662361782));
            }
        }
        
        public string order_note {
            get {
                return this.order_noteField;
            }
            set {
                this.order_noteField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-157748136 << 3 ^ -1262029090));
            }
        }
        
        public productType[] products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(47084210 ^ 47146392));
            }
        }
        
        public paymentType payment_type {
            get {
                return this.payment_typeField;
            }
            set {
                this.payment_typeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2022283329 ^ 2022231159));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool payment_typeSpecified {
            get {
                return this.payment_typeFieldSpecified;
            }
            set {
                this.payment_typeFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(938135383)) ^ -938187525));
            }
        }
        
        public bool ignore_bridge {
            get {
                return this.ignore_bridgeField;
            }
            set {
                this.ignore_bridgeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(753739237 << 3 ^ 1734900648));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ignore_bridgeSpecified {
            get {
                return this.ignore_bridgeFieldSpecified;
            }
            set {
                this.ignore_bridgeFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1581932733 ^ -1581986852));
            }
        }
        
        public float currency_panel_rate {
            get {
                return this.currency_panel_rateField;
            }
            set {
                this.currency_panel_rateField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(296782995 - 122234325) ^ 174469744));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool currency_panel_rateSpecified {
            get {
                return this.currency_panel_rateFieldSpecified;
            }
            set {
                this.currency_panel_rateFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062500102));
            }
        }
        
        public string invoice_requested {
            get {
                return this.invoice_requestedField;
            }
            set {
                this.invoice_requestedField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1110435163 >> 1 ^ 555132825));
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
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setOrders")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class paramsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private orderType[] ordersField;
        
        public orderType[] orders {
            get {
                return this.ordersField;
            }
            set {
                this.ordersField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2030507795 ^ 2030454271));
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setOrdersPortTypeClient : System.ServiceModel.ClientBase<setOrdersPortType>, setOrdersPortType {
        
        public setOrdersPortTypeClient() {
        }
        
        public setOrdersPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public setOrdersPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public setOrdersPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public setOrdersPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public responseType setOrders(requestType setOrders1) {
            return base.Channel.setOrders(setOrders1);
        }
        
        public System.Threading.Tasks.Task<responseType> setOrdersAsync(requestType setOrders) {
            return base.Channel.setOrdersAsync(setOrders);
        }
    }
}
