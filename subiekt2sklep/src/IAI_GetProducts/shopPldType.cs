namespace subiekt2sklep.IAI_GetProducts
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    public class shopPldType : object, System.ComponentModel.INotifyPropertyChanged
    {

        private float price_percent_diffField;

        private bool price_percent_diffFieldSpecified;

        private float wholesale_price_percent_diffField;

        private bool wholesale_price_percent_diffFieldSpecified;

        public float price_percent_diff
        {
            get
            {
                return this.price_percent_diffField;
            }
            set
            {
                this.price_percent_diffField = value;
                this.RaisePropertyChanged("price_percent_diff");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_percent_diffSpecified
        {
            get
            {
                return this.price_percent_diffFieldSpecified;
            }
            set
            {
                this.price_percent_diffFieldSpecified = value;
                this.RaisePropertyChanged("price_percent_diffSpecified");
            }
        }
        
        public float wholesale_price_percent_diff
        {
            get
            {
                return this.wholesale_price_percent_diffField;
            }
            set
            {
                this.wholesale_price_percent_diffField = value;
                this.RaisePropertyChanged("wholesale_price_percent_diff");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_price_percent_diffSpecified
        {
            get
            {
                return this.wholesale_price_percent_diffFieldSpecified;
            }
            set
            {
                this.wholesale_price_percent_diffFieldSpecified = value;
                this.RaisePropertyChanged("wholesale_price_percent_diffSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
