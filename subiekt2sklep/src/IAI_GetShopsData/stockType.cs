namespace subiekt2sklep.IAI_GetShopsData {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getShopsData")]
    public class stockType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int stock_idField;
        
        private bool stock_idFieldSpecified;
        
        private string stock_nameField;
        
        /// <remarks/>
        public int stock_id {
            get {
                return this.stock_idField;
            }
            set {
                this.stock_idField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(753739237 << 3 ^ 1734884322));
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stock_idSpecified {
            get {
                return this.stock_idFieldSpecified;
            }
            set {
                this.stock_idFieldSpecified = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-964981894 ^ -965042268));
            }
        }
        
        /// <remarks/>
        public string stock_name {
            get {
                return this.stock_nameField;
            }
            set {
                this.stock_nameField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(unchecked(2103636848 - -1552405244) ^ -638869170));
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
