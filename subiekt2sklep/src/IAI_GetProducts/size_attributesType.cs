namespace subiekt2sklep.IAI_GetProducts
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    public class size_attributesType : object, System.ComponentModel.INotifyPropertyChanged
    {

        private string size_idField;

        private string size_nameField;

        private string product_sizecodeField;

        private string code_producerField;

        private string persistentField;

        private observedType[] on_observed_by_clients_listField;

        private float retail_priceField;

        private bool retail_priceFieldSpecified;

        private float wholesale_priceField;

        private bool wholesale_priceFieldSpecified;

        private float minimal_priceField;

        private bool minimal_priceFieldSpecified;

        private float pos_priceField;

        private bool pos_priceFieldSpecified;

        private float strikethrough_retail_priceField;

        private bool strikethrough_retail_priceFieldSpecified;

        private float strikethrough_wholesale_priceField;

        private bool strikethrough_wholesale_priceFieldSpecified;

        private int weightField;

        private bool weightFieldSpecified;

        private auctionPriceType[] auction_pricesField;

        public string size_id
        {
            get
            {
                return this.size_idField;
            }
            set
            {
                this.size_idField = value;
                this.RaisePropertyChanged("size_id");
            }
        }
        
        public string size_name
        {
            get
            {
                return this.size_nameField;
            }
            set
            {
                this.size_nameField = value;
                this.RaisePropertyChanged("size_name");
            }
        }
        
        public string product_sizecode
        {
            get
            {
                return this.product_sizecodeField;
            }
            set
            {
                this.product_sizecodeField = value;
                this.RaisePropertyChanged("product_sizecode");
            }
        }
        
        public string code_producer
        {
            get
            {
                return this.code_producerField;
            }
            set
            {
                this.code_producerField = value;
                this.RaisePropertyChanged("code_producer");
            }
        }
        
        public string persistent
        {
            get
            {
                return this.persistentField;
            }
            set
            {
                this.persistentField = value;
                this.RaisePropertyChanged("persistent");
            }
        }
        
        public observedType[] on_observed_by_clients_list
        {
            get
            {
                return this.on_observed_by_clients_listField;
            }
            set
            {
                this.on_observed_by_clients_listField = value;
                this.RaisePropertyChanged("on_observed_by_clients_list");
            }
        }
        
        public float retail_price
        {
            get
            {
                return this.retail_priceField;
            }
            set
            {
                this.retail_priceField = value;
                this.RaisePropertyChanged("retail_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool retail_priceSpecified
        {
            get
            {
                return this.retail_priceFieldSpecified;
            }
            set
            {
                this.retail_priceFieldSpecified = value;
                this.RaisePropertyChanged("retail_priceSpecified");
            }
        }
        
        public float wholesale_price
        {
            get
            {
                return this.wholesale_priceField;
            }
            set
            {
                this.wholesale_priceField = value;
                this.RaisePropertyChanged("wholesale_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_priceSpecified
        {
            get
            {
                return this.wholesale_priceFieldSpecified;
            }
            set
            {
                this.wholesale_priceFieldSpecified = value;
                this.RaisePropertyChanged("wholesale_priceSpecified");
            }
        }
        
        public float minimal_price
        {
            get
            {
                return this.minimal_priceField;
            }
            set
            {
                this.minimal_priceField = value;
                this.RaisePropertyChanged("minimal_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool minimal_priceSpecified
        {
            get
            {
                return this.minimal_priceFieldSpecified;
            }
            set
            {
                this.minimal_priceFieldSpecified = value;
                this.RaisePropertyChanged("minimal_priceSpecified");
            }
        }
        
        public float pos_price
        {
            get
            {
                return this.pos_priceField;
            }
            set
            {
                this.pos_priceField = value;
                this.RaisePropertyChanged("pos_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool pos_priceSpecified
        {
            get
            {
                return this.pos_priceFieldSpecified;
            }
            set
            {
                this.pos_priceFieldSpecified = value;
                this.RaisePropertyChanged("pos_priceSpecified");
            }
        }
        
        public float strikethrough_retail_price
        {
            get
            {
                return this.strikethrough_retail_priceField;
            }
            set
            {
                this.strikethrough_retail_priceField = value;
                this.RaisePropertyChanged("strikethrough_retail_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool strikethrough_retail_priceSpecified
        {
            get
            {
                return this.strikethrough_retail_priceFieldSpecified;
            }
            set
            {
                this.strikethrough_retail_priceFieldSpecified = value;
                this.RaisePropertyChanged("strikethrough_retail_priceSpecified");
            }
        }
        
        public float strikethrough_wholesale_price
        {
            get
            {
                return this.strikethrough_wholesale_priceField;
            }
            set
            {
                this.strikethrough_wholesale_priceField = value;
                this.RaisePropertyChanged("strikethrough_wholesale_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool strikethrough_wholesale_priceSpecified
        {
            get
            {
                return this.strikethrough_wholesale_priceFieldSpecified;
            }
            set
            {
                this.strikethrough_wholesale_priceFieldSpecified = value;
                this.RaisePropertyChanged("strikethrough_wholesale_priceSpecified");
            }
        }
        
        public int weight
        {
            get
            {
                return this.weightField;
            }
            set
            {
                this.weightField = value;
                this.RaisePropertyChanged("weight");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool weightSpecified
        {
            get
            {
                return this.weightFieldSpecified;
            }
            set
            {
                this.weightFieldSpecified = value;
                this.RaisePropertyChanged("weightSpecified");
            }
        }
        
        public auctionPriceType[] auction_prices
        {
            get
            {
                return this.auction_pricesField;
            }
            set
            {
                this.auction_pricesField = value;
                this.RaisePropertyChanged("auction_prices");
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
