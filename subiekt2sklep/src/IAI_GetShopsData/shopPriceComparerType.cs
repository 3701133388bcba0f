namespace subiekt2sklep.IAI_GetShopsData {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getShopsData")]
    public class shopPriceComparerType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private float default_price_percent_diffField;
        
        private bool default_price_percent_diffFieldSpecified;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(unchecked(-522037702 + -1150407497) ^ -1672374641));
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
                this.RaisePropertyChanged(StringDecoder.Decode(2144075193 ^ 2143998759));
            }
        }
        
        /// <remarks/>
        public float default_price_percent_diff {
            get {
                return this.default_price_percent_diffField;
            }
            set {
                this.default_price_percent_diffField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-47209503 ^ -47265977));
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool default_price_percent_diffSpecified {
            get {
                return this.default_price_percent_diffFieldSpecified;
            }
            set {
                this.default_price_percent_diffFieldSpecified = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-373318195 >> 4 ^ -23421694));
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
