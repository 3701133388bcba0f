namespace subiekt2sklep.IAI_GetShopsData {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getShopsData")]
    public class panelLiteralsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string promotionField;
        
        private string discountField;
        
        private string distinguishedField;
        
        private string warrantyField;
        
        /// <remarks/>
        public string promotion {
            get {
                return this.promotionField;
            }
            set {
                this.promotionField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(unchecked(-986062092 - 2144366540) ^ 1164460792));
            }
        }
        
        /// <remarks/>
        public string discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(~1581932733 ^ -1581994332));
            }
        }
        
        /// <remarks/>
        public string distinguished {
            get {
                return this.distinguishedField;
            }
            set {
                this.distinguishedField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-84496049 ^ -84442955));
            }
        }
        
        /// <remarks/>
        public string warranty {
            get {
                return this.warrantyField;
            }
            set {
                this.warrantyField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(1979172865 ^ 1979091585));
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
