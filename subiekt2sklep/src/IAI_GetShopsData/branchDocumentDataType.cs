namespace subiekt2sklep.IAI_GetShopsData {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getShopsData")]
    public class branchDocumentDataType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string company_nameField;
        
        private string company_short_nameField;
        
        private string nipField;
        
        private string regonField;
        
        private string krsField;
        
        private string addressField;
        
        private string zipcodeField;
        
        private string cityField;
        
        private string countryField;
        
        /// <remarks/>
        public string company_name {
            get {
                return this.company_nameField;
            }
            set {
                this.company_nameField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(371107984 ^ 371182720));
            }
        }
        
        /// <remarks/>
        public string company_short_name {
            get {
                return this.company_short_nameField;
            }
            set {
                this.company_short_nameField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-409491343 >> 4 ^ -25682261));
            }
        }
        
        /// <remarks/>
        public string nip {
            get {
                return this.nipField;
            }
            set {
                this.nipField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-1008662170 ^ -1008702158));
            }
        }
        
        /// <remarks/>
        public string regon {
            get {
                return this.regonField;
            }
            set {
                this.regonField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-409491343 >> 4 ^ -25682215));
            }
        }
        
        /// <remarks/>
        public string krs {
            get {
                return this.krsField;
            }
            set {
                this.krsField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(753739237 << 3 ^ 1734888260));
            }
        }
        
        /// <remarks/>
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(unchecked(2103636848 - -1552405244) ^ -638870944));
            }
        }
        
        /// <remarks/>
        public string zipcode {
            get {
                return this.zipcodeField;
            }
            set {
                this.zipcodeField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(1111395264 ^ 1111486390));
            }
        }
        
        /// <remarks/>
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(324170146 ^ 324212010));
            }
        }
        
        /// <remarks/>
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(941202851 ^ 941160759));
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
