namespace subiekt2sklep.IAI_GetShopsData {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getShopsData")]
    public class searchByCodeType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool code_iaiField;
        
        private bool code_externField;
        
        private bool code_producerField;
        
        /// <remarks/>
        public bool code_iai {
            get {
                return this.code_iaiField;
            }
            set {
                this.code_iaiField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-1662317388 ^ -1662358642));
            }
        }
        
        /// <remarks/>
        public bool code_extern {
            get {
                return this.code_externField;
            }
            set {
                this.code_externField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-416782171 << 4 ^ 1921490626));
            }
        }
        
        /// <remarks/>
        public bool code_producer {
            get {
                return this.code_producerField;
            }
            set {
                this.code_producerField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(unchecked(1404554194 + 1722664170) ^ -1167817712));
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
