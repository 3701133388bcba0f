namespace subiekt2sklep.IAI_GetOrders
{

    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getOrders")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class productType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string nameField;
        
        private string codeField;
        
        private string version_nameField;
        
        private string sizeField;
        
        private string size_nameField;
        
        private string product_sizecodeField;
        
        private int stockField;
        
        private bool stockFieldSpecified;
        
        private string serialField;
        
        private float quantityField;
        
        private bool quantityFieldSpecified;
        
        private float weightField;
        
        private bool weightFieldSpecified;
        
        private int vatField;
        
        private bool vatFieldSpecified;
        
        private string vat_freeField;
        
        private float panel_priceField;
        
        private bool panel_priceFieldSpecified;
        
        private float panel_price_netField;
        
        private bool panel_price_netFieldSpecified;
        
        private float order_priceField;
        
        private bool order_priceFieldSpecified;
        
        private float order_price_netField;
        
        private bool order_price_netFieldSpecified;
        
        private additionalListType additional_listField;
        
        private string remarksField;
        
        private sales_modeType sales_modeField;
        
        private bool sales_modeFieldSpecified;
        
        private int bundle_idField;
        
        private bool bundle_idFieldSpecified;
        
        private string serial_numberField;

        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
                this.RaisePropertyChanged("idSpecified");
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("code");
            }
        }
        
        public string version_name {
            get {
                return this.version_nameField;
            }
            set {
                this.version_nameField = value;
                this.RaisePropertyChanged("version_name");
            }
        }
        
        public string size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
                this.RaisePropertyChanged("size");
            }
        }
        
        public string size_name {
            get {
                return this.size_nameField;
            }
            set {
                this.size_nameField = value;
                this.RaisePropertyChanged("size_name");
            }
        }
        
        public string product_sizecode {
            get {
                return this.product_sizecodeField;
            }
            set {
                this.product_sizecodeField = value;
                this.RaisePropertyChanged("product_sizecode");
            }
        }
        
        public int stock {
            get {
                return this.stockField;
            }
            set {
                this.stockField = value;
                this.RaisePropertyChanged("stock");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stockSpecified {
            get {
                return this.stockFieldSpecified;
            }
            set {
                this.stockFieldSpecified = value;
                this.RaisePropertyChanged("stockSpecified");
            }
        }
        
        public string serial {
            get {
                return this.serialField;
            }
            set {
                this.serialField = value;
                this.RaisePropertyChanged("serial");
            }
        }
        
        public float quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool quantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
                this.RaisePropertyChanged("quantitySpecified");
            }
        }
        
        public float weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
                this.RaisePropertyChanged("weight");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool weightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
                this.RaisePropertyChanged("weightSpecified");
            }
        }
        
        public int vat {
            get {
                return this.vatField;
            }
            set {
                this.vatField = value;
                this.RaisePropertyChanged("vat");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool vatSpecified {
            get {
                return this.vatFieldSpecified;
            }
            set {
                this.vatFieldSpecified = value;
                this.RaisePropertyChanged("vatSpecified");
            }
        }
        
        public string vat_free {
            get {
                return this.vat_freeField;
            }
            set {
                this.vat_freeField = value;
                this.RaisePropertyChanged("vat_free");
            }
        }
        
        public float panel_price {
            get {
                return this.panel_priceField;
            }
            set {
                this.panel_priceField = value;
                this.RaisePropertyChanged("panel_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool panel_priceSpecified {
            get {
                return this.panel_priceFieldSpecified;
            }
            set {
                this.panel_priceFieldSpecified = value;
                this.RaisePropertyChanged("panel_priceSpecified");
            }
        }
        
        public float panel_price_net {
            get {
                return this.panel_price_netField;
            }
            set {
                this.panel_price_netField = value;
                this.RaisePropertyChanged("panel_price_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool panel_price_netSpecified {
            get {
                return this.panel_price_netFieldSpecified;
            }
            set {
                this.panel_price_netFieldSpecified = value;
                this.RaisePropertyChanged("panel_price_netSpecified");
            }
        }
        
        public float order_price {
            get {
                return this.order_priceField;
            }
            set {
                this.order_priceField = value;
                this.RaisePropertyChanged("order_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool order_priceSpecified {
            get {
                return this.order_priceFieldSpecified;
            }
            set {
                this.order_priceFieldSpecified = value;
                this.RaisePropertyChanged("order_priceSpecified");
            }
        }
        
        public float order_price_net {
            get {
                return this.order_price_netField;
            }
            set {
                this.order_price_netField = value;
                this.RaisePropertyChanged("order_price_net");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool order_price_netSpecified {
            get {
                return this.order_price_netFieldSpecified;
            }
            set {
                this.order_price_netFieldSpecified = value;
                this.RaisePropertyChanged("order_price_netSpecified");
            }
        }
        
        public additionalListType additional_list {
            get {
                return this.additional_listField;
            }
            set {
                this.additional_listField = value;
                this.RaisePropertyChanged("additional_list");
            }
        }
        
        public string remarks {
            get {
                return this.remarksField;
            }
            set {
                this.remarksField = value;
                this.RaisePropertyChanged("remarks");
            }
        }

        public sales_modeType sales_mode {
            get {
                return this.sales_modeField;
            }
            set {
                this.sales_modeField = value;
                this.RaisePropertyChanged("sales_mode");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool sales_modeSpecified {
            get {
                return this.sales_modeFieldSpecified;
            }
            set {
                this.sales_modeFieldSpecified = value;
                this.RaisePropertyChanged("sales_modeSpecified");
            }
        }
        
        public int bundle_id {
            get {
                return this.bundle_idField;
            }
            set {
                this.bundle_idField = value;
                this.RaisePropertyChanged("bundle_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool bundle_idSpecified {
            get {
                return this.bundle_idFieldSpecified;
            }
            set {
                this.bundle_idFieldSpecified = value;
                this.RaisePropertyChanged("bundle_idSpecified");
            }
        }
        
        public string serial_number {
            get {
                return this.serial_numberField;
            }
            set {
                this.serial_numberField = value;
                this.RaisePropertyChanged("serial_number");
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
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class dispatchType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string deliverer_nameField;
        
        private bool deliverer_webservice_onlyField;
        
        private bool deliverer_webservice_onlyFieldSpecified;
        
        private int deliverer_idField;
        
        private bool deliverer_idFieldSpecified;
        
        private int delivery_numberField;
        
        private bool delivery_numberFieldSpecified;
        
        private string delivery_identifierField;
        
        private packageType[] delivery_packagesField;
        
        private int delivery_weightField;
        
        private bool delivery_weightFieldSpecified;
        
        private string delivery_dateField;
        
        private string delivery_date_additionalField;
        
        private string estimated_delivery_dateField;

        public string deliverer_name {
            get {
                return this.deliverer_nameField;
            }
            set {
                this.deliverer_nameField = value;
                this.RaisePropertyChanged("deliverer_name");
            }
        }
        
        public bool deliverer_webservice_only {
            get {
                return this.deliverer_webservice_onlyField;
            }
            set {
                this.deliverer_webservice_onlyField = value;
                this.RaisePropertyChanged("deliverer_webservice_only");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool deliverer_webservice_onlySpecified {
            get {
                return this.deliverer_webservice_onlyFieldSpecified;
            }
            set {
                this.deliverer_webservice_onlyFieldSpecified = value;
                this.RaisePropertyChanged("deliverer_webservice_onlySpecified");
            }
        }
        
        public int deliverer_id {
            get {
                return this.deliverer_idField;
            }
            set {
                this.deliverer_idField = value;
                this.RaisePropertyChanged("deliverer_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool deliverer_idSpecified {
            get {
                return this.deliverer_idFieldSpecified;
            }
            set {
                this.deliverer_idFieldSpecified = value;
                this.RaisePropertyChanged("deliverer_idSpecified");
            }
        }
        
        public int delivery_number {
            get {
                return this.delivery_numberField;
            }
            set {
                this.delivery_numberField = value;
                this.RaisePropertyChanged("delivery_number");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool delivery_numberSpecified {
            get {
                return this.delivery_numberFieldSpecified;
            }
            set {
                this.delivery_numberFieldSpecified = value;
                this.RaisePropertyChanged("delivery_numberSpecified");
            }
        }
        
        public string delivery_identifier {
            get {
                return this.delivery_identifierField;
            }
            set {
                this.delivery_identifierField = value;
                this.RaisePropertyChanged("delivery_identifier");
            }
        }

        public packageType[] delivery_packages {
            get {
                return this.delivery_packagesField;
            }
            set {
                this.delivery_packagesField = value;
                this.RaisePropertyChanged("delivery_packages");
            }
        }
        
        public int delivery_weight {
            get {
                return this.delivery_weightField;
            }
            set {
                this.delivery_weightField = value;
                this.RaisePropertyChanged("delivery_weight");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool delivery_weightSpecified {
            get {
                return this.delivery_weightFieldSpecified;
            }
            set {
                this.delivery_weightFieldSpecified = value;
                this.RaisePropertyChanged("delivery_weightSpecified");
            }
        }
        
        public string delivery_date {
            get {
                return this.delivery_dateField;
            }
            set {
                this.delivery_dateField = value;
                this.RaisePropertyChanged("delivery_date");
            }
        }
        
        public string delivery_date_additional {
            get {
                return this.delivery_date_additionalField;
            }
            set {
                this.delivery_date_additionalField = value;
                this.RaisePropertyChanged("delivery_date_additional");
            }
        }
        
        public string estimated_delivery_date {
            get {
                return this.estimated_delivery_dateField;
            }
            set {
                this.estimated_delivery_dateField = value;
                this.RaisePropertyChanged("estimated_delivery_date");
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
    
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class packageType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] numbersField;
        
        private string has_numberField;

        public string[] numbers {
            get {
                return this.numbersField;
            }
            set {
                this.numbersField = value;
                this.RaisePropertyChanged("numbers");
            }
        }
        
        public string has_number {
            get {
                return this.has_numberField;
            }
            set {
                this.has_numberField = value;
                this.RaisePropertyChanged("has_number");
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

    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class auctionInfoType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int auction_client_idField;
        
        private bool auction_client_idFieldSpecified;
        
        private string auction_client_loginField;
        
        private int auction_idField;
        
        private bool auction_idFieldSpecified;

        public int auction_client_id {
            get {
                return this.auction_client_idField;
            }
            set {
                this.auction_client_idField = value;
                this.RaisePropertyChanged("auction_client_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool auction_client_idSpecified {
            get {
                return this.auction_client_idFieldSpecified;
            }
            set {
                this.auction_client_idFieldSpecified = value;
                this.RaisePropertyChanged("auction_client_idSpecified");
            }
        }
        
        public string auction_client_login {
            get {
                return this.auction_client_loginField;
            }
            set {
                this.auction_client_loginField = value;
                this.RaisePropertyChanged("auction_client_login");
            }
        }
        
        public int auction_id {
            get {
                return this.auction_idField;
            }
            set {
                this.auction_idField = value;
                this.RaisePropertyChanged("auction_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool auction_idSpecified {
            get {
                return this.auction_idFieldSpecified;
            }
            set {
                this.auction_idFieldSpecified = value;
                this.RaisePropertyChanged("auction_idSpecified");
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
