namespace subiekt2sklep.IAI_GetProductsStocks {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="ApiProductsStocks")]
    public partial class sizeLocationType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string size_idField;
        
        private int location_idField;

        private bool location_idFieldSpecified;
        
        private string location_text_idField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        public string size_id {
            get {
                return this.size_idField;
            }
            set {
                this.size_idField = value;
                RaisePropertyChanged("size_id");
            }
        }
        
        /// <remarks/>
        public int location_id {
            get {
                return this.location_idField;
            }
            set {
                this.location_idField = value;
                RaisePropertyChanged("location_id");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool location_idSpecified {
            get {
                return this.location_idFieldSpecified;
            }
            set {
                this.location_idFieldSpecified = value;
                RaisePropertyChanged("location_idSpecified");
            }
        }
        
        /// <remarks/>
        public string location_text_id {
            get {
                return this.location_text_idField;
            }
            set {
                this.location_text_idField = value;
                RaisePropertyChanged("location_text_id");
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="ApiProductsStocks")]
    public partial class stockLocationsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int stock_idField;

        private bool stock_idFieldSpecified;

        private sizeLocationType[] sizesField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        public int stock_id {
            get {
                return this.stock_idField;
            }
            set {
                this.stock_idField = value;
                RaisePropertyChanged("stock_id");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool stock_idSpecified {
            get {
                return this.stock_idFieldSpecified;
            }
            set {
                this.stock_idFieldSpecified = value;
                RaisePropertyChanged("stock_idSpecified");
            }
        }

        /// <remarks/>
        public sizeLocationType[] sizes {
            get {
                return this.sizesField;
            }
            set {
                this.sizesField = value;
                RaisePropertyChanged("sizes");
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="ApiProductsStocks")]
    public partial class deliveryType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string size_idField;
        
        private string size_nameField;

        private float quantityField;

        private bool quantityFieldSpecified;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        public string size_id {
            get {
                return this.size_idField;
            }
            set {
                this.size_idField = value;
                RaisePropertyChanged("size_id");
            }
        }
        
        /// <remarks/>
        public string size_name {
            get {
                return this.size_nameField;
            }
            set {
                this.size_nameField = value;
                RaisePropertyChanged("size_name");
            }
        }

        /// <remarks/>
        public float quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                RaisePropertyChanged("quantity");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool quantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
                RaisePropertyChanged("quantitySpecified");
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="ApiProductsStocks")]
    public partial class dispositionsSalesType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int size_idField;

        private bool size_idFieldSpecified;

        private string sizeIdField;
        
        private string size_nameField;
        
        private string product_sizecodeField;

        private int outsidestockField;

        private bool outsidestockFieldSpecified;

        private int ownstockField;

        private bool ownstockFieldSpecified;

        private int allstocksField;

        private bool allstocksFieldSpecified;

        private int disposition1dField;

        private bool disposition1dFieldSpecified;

        private int disposition2dField;

        private bool disposition2dFieldSpecified;

        private int disposition3dField;

        private bool disposition3dFieldSpecified;

        private int disposition4dField;

        private bool disposition4dFieldSpecified;

        private int disposition5dField;

        private bool disposition5dFieldSpecified;

        private int disposition6dField;

        private bool disposition6dFieldSpecified;

        private int disposition7dField;

        private bool disposition7dFieldSpecified;

        private int disposition1wField;

        private bool disposition1wFieldSpecified;

        private int disposition2wField;

        private bool disposition2wFieldSpecified;

        private int disposition3wField;

        private bool disposition3wFieldSpecified;

        private int disposition4wField;

        private bool disposition4wFieldSpecified;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        public int size_id {
            get {
                return this.size_idField;
            }
            set {
                this.size_idField = value;
                RaisePropertyChanged("size_id");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool size_idSpecified {
            get {
                return this.size_idFieldSpecified;
            }
            set {
                this.size_idFieldSpecified = value;
                RaisePropertyChanged("size_idSpecified");
            }
        }
        
        /// <remarks/>
        public string sizeId {
            get {
                return this.sizeIdField;
            }
            set {
                this.sizeIdField = value;
                RaisePropertyChanged("sizeId");
            }
        }
        
        /// <remarks/>
        public string size_name {
            get {
                return this.size_nameField;
            }
            set {
                this.size_nameField = value;
                RaisePropertyChanged("size_name");
            }
        }
        
        /// <remarks/>
        public string product_sizecode {
            get {
                return this.product_sizecodeField;
            }
            set {
                this.product_sizecodeField = value;
                RaisePropertyChanged("product_sizecode");
            }
        }

        /// <remarks/>
        public int outsidestock {
            get {
                return this.outsidestockField;
            }
            set {
                this.outsidestockField = value;
                RaisePropertyChanged("outsidestock");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool outsidestockSpecified {
            get {
                return this.outsidestockFieldSpecified;
            }
            set {
                this.outsidestockFieldSpecified = value;
                RaisePropertyChanged("outsidestockSpecified");
            }
        }

        /// <remarks/>
        public int ownstock {
            get {
                return this.ownstockField;
            }
            set {
                this.ownstockField = value;
                RaisePropertyChanged("ownstock");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool ownstockSpecified {
            get {
                return this.ownstockFieldSpecified;
            }
            set {
                this.ownstockFieldSpecified = value;
                RaisePropertyChanged("ownstockSpecified");
            }
        }

        /// <remarks/>
        public int allstocks {
            get {
                return this.allstocksField;
            }
            set {
                this.allstocksField = value;
                RaisePropertyChanged("allstocks");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool allstocksSpecified {
            get {
                return this.allstocksFieldSpecified;
            }
            set {
                this.allstocksFieldSpecified = value;
                RaisePropertyChanged("allstocksSpecified");
            }
        }

        /// <remarks/>
        public int disposition1d {
            get {
                return this.disposition1dField;
            }
            set {
                this.disposition1dField = value;
                RaisePropertyChanged("disposition1d");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition1dSpecified {
            get {
                return this.disposition1dFieldSpecified;
            }
            set {
                this.disposition1dFieldSpecified = value;
                RaisePropertyChanged("disposition1dSpecified");
            }
        }

        /// <remarks/>
        public int disposition2d {
            get {
                return this.disposition2dField;
            }
            set {
                this.disposition2dField = value;
                RaisePropertyChanged("disposition2d");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition2dSpecified {
            get {
                return this.disposition2dFieldSpecified;
            }
            set {
                this.disposition2dFieldSpecified = value;
                RaisePropertyChanged("disposition2dSpecified");
            }
        }

        /// <remarks/>
        public int disposition3d {
            get {
                return this.disposition3dField;
            }
            set {
                this.disposition3dField = value;
                RaisePropertyChanged("disposition3d");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition3dSpecified {
            get {
                return this.disposition3dFieldSpecified;
            }
            set {
                this.disposition3dFieldSpecified = value;
                RaisePropertyChanged("disposition3dSpecified");
            }
        }

        /// <remarks/>
        public int disposition4d {
            get {
                return this.disposition4dField;
            }
            set {
                this.disposition4dField = value;
                RaisePropertyChanged("disposition4d");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition4dSpecified {
            get {
                return this.disposition4dFieldSpecified;
            }
            set {
                this.disposition4dFieldSpecified = value;
                RaisePropertyChanged("disposition4dSpecified");
            }
        }

        /// <remarks/>
        public int disposition5d {
            get {
                return this.disposition5dField;
            }
            set {
                this.disposition5dField = value;
                RaisePropertyChanged("disposition5d");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition5dSpecified {
            get {
                return this.disposition5dFieldSpecified;
            }
            set {
                this.disposition5dFieldSpecified = value;
                RaisePropertyChanged("disposition5dSpecified");
            }
        }

        /// <remarks/>
        public int disposition6d {
            get {
                return this.disposition6dField;
            }
            set {
                this.disposition6dField = value;
                RaisePropertyChanged("disposition6d");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition6dSpecified {
            get {
                return this.disposition6dFieldSpecified;
            }
            set {
                this.disposition6dFieldSpecified = value;
                RaisePropertyChanged("disposition6dSpecified");
            }
        }

        /// <remarks/>
        public int disposition7d {
            get {
                return this.disposition7dField;
            }
            set {
                this.disposition7dField = value;
                RaisePropertyChanged("disposition7d");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition7dSpecified {
            get {
                return this.disposition7dFieldSpecified;
            }
            set {
                this.disposition7dFieldSpecified = value;
                RaisePropertyChanged("disposition7dSpecified");
            }
        }

        /// <remarks/>
        public int disposition1w {
            get {
                return this.disposition1wField;
            }
            set {
                this.disposition1wField = value;
                RaisePropertyChanged("disposition1w");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition1wSpecified {
            get {
                return this.disposition1wFieldSpecified;
            }
            set {
                this.disposition1wFieldSpecified = value;
                RaisePropertyChanged("disposition1wSpecified");
            }
        }

        /// <remarks/>
        public int disposition2w {
            get {
                return this.disposition2wField;
            }
            set {
                this.disposition2wField = value;
                RaisePropertyChanged("disposition2w");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition2wSpecified {
            get {
                return this.disposition2wFieldSpecified;
            }
            set {
                this.disposition2wFieldSpecified = value;
                RaisePropertyChanged("disposition2wSpecified");
            }
        }

        /// <remarks/>
        public int disposition3w {
            get {
                return this.disposition3wField;
            }
            set {
                this.disposition3wField = value;
                RaisePropertyChanged("disposition3w");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition3wSpecified {
            get {
                return this.disposition3wFieldSpecified;
            }
            set {
                this.disposition3wFieldSpecified = value;
                RaisePropertyChanged("disposition3wSpecified");
            }
        }

        /// <remarks/>
        public int disposition4w {
            get {
                return this.disposition4wField;
            }
            set {
                this.disposition4wField = value;
                RaisePropertyChanged("disposition4w");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool disposition4wSpecified {
            get {
                return this.disposition4wFieldSpecified;
            }
            set {
                this.disposition4wFieldSpecified = value;
                RaisePropertyChanged("disposition4wSpecified");
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="ApiProductsStocks")]
    public partial class dispositionsAuctionsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int size_idField;

        private bool size_idFieldSpecified;

        private string sizeIdField;
        
        private string size_nameField;
        
        private string product_sizecodeField;

        private int quantityField;

        private bool quantityFieldSpecified;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        public int size_id {
            get {
                return this.size_idField;
            }
            set {
                this.size_idField = value;
                RaisePropertyChanged("size_id");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool size_idSpecified {
            get {
                return this.size_idFieldSpecified;
            }
            set {
                this.size_idFieldSpecified = value;
                RaisePropertyChanged("size_idSpecified");
            }
        }
        
        /// <remarks/>
        public string sizeId {
            get {
                return this.sizeIdField;
            }
            set {
                this.sizeIdField = value;
                RaisePropertyChanged("sizeId");
            }
        }
        
        /// <remarks/>
        public string size_name {
            get {
                return this.size_nameField;
            }
            set {
                this.size_nameField = value;
                RaisePropertyChanged("size_name");
            }
        }
        
        /// <remarks/>
        public string product_sizecode {
            get {
                return this.product_sizecodeField;
            }
            set {
                this.product_sizecodeField = value;
                RaisePropertyChanged("product_sizecode");
            }
        }

        /// <remarks/>
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                RaisePropertyChanged("quantity");
            }
        }

        /// <remarks/>
        [SoapIgnore]
        public bool quantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
                RaisePropertyChanged("quantitySpecified");
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
