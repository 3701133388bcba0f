namespace subiekt2sklep.IAI_GetCategories {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getCategories")]
    public class langType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string lang_idField;
        
        private string singular_nameField;
        
        private string plural_nameField;
        
        private string descriptionField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        public string lang_id {
            get {
                return this.lang_idField;
            }
            set {
                this.lang_idField = value;
                this.RaisePropertyChanged("lang_id");
            }
        }
        
        public string singular_name {
            get {
                return this.singular_nameField;
            }
            set {
                this.singular_nameField = value;
                this.RaisePropertyChanged("singular_name");
            }
        }
        
        public string plural_name {
            get {
                return this.plural_nameField;
            }
            set {
                this.plural_nameField = value;
                this.RaisePropertyChanged("plural_name");
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler value2;
                do {
                    value2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(value2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, value3, value2);
                }
                while ((object.ReferenceEquals(handler, value2) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler value2;
                do {
                    value2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(value2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, value3, value2);
                }
                while ((object.ReferenceEquals(handler, value2) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getCategories")]
    public class categoryType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int idField;
        
        private int parent_idField;
        
        private bool parent_idFieldSpecified;
        
        private string pkwiuField;
        
        private int priorityField;
        
        private bool priorityFieldSpecified;
        
        private int product_countField;
        
        private bool product_countFieldSpecified;
        
        private int allegro_category_idField;
        
        private bool allegro_category_idFieldSpecified;
        
        private int ebay_category_idField;
        
        private bool ebay_category_idFieldSpecified;
        
        private int wp_category_idField;
        
        private bool wp_category_idFieldSpecified;
        
        private int onet_category_idField;
        
        private bool onet_category_idFieldSpecified;
        
        private int interia_category_idField;
        
        private bool interia_category_idFieldSpecified;
        
        private int shop_maskField;
        
        private bool shop_maskFieldSpecified;
        
        private int[] shopsField;
        
        private langType[] lang_dataField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        public int parent_id {
            get {
                return this.parent_idField;
            }
            set {
                this.parent_idField = value;
                this.RaisePropertyChanged("parent_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool parent_idSpecified {
            get {
                return this.parent_idFieldSpecified;
            }
            set {
                this.parent_idFieldSpecified = value;
                this.RaisePropertyChanged("parent_idSpecified");
            }
        }
        
        public string pkwiu {
            get {
                return this.pkwiuField;
            }
            set {
                this.pkwiuField = value;
                this.RaisePropertyChanged("pkwiu");
            }
        }
        
        public int priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
                this.RaisePropertyChanged("priority");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool prioritySpecified {
            get {
                return this.priorityFieldSpecified;
            }
            set {
                this.priorityFieldSpecified = value;
                this.RaisePropertyChanged("prioritySpecified");
            }
        }
        
        public int product_count {
            get {
                return this.product_countField;
            }
            set {
                this.product_countField = value;
                this.RaisePropertyChanged("product_count");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool product_countSpecified {
            get {
                return this.product_countFieldSpecified;
            }
            set {
                this.product_countFieldSpecified = value;
                this.RaisePropertyChanged("product_countSpecified");
            }
        }
        
        public int allegro_category_id {
            get {
                return this.allegro_category_idField;
            }
            set {
                this.allegro_category_idField = value;
                this.RaisePropertyChanged("allegro_category_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool allegro_category_idSpecified {
            get {
                return this.allegro_category_idFieldSpecified;
            }
            set {
                this.allegro_category_idFieldSpecified = value;
                this.RaisePropertyChanged("allegro_category_idSpecified");
            }
        }
        
        public int ebay_category_id {
            get {
                return this.ebay_category_idField;
            }
            set {
                this.ebay_category_idField = value;
                this.RaisePropertyChanged("ebay_category_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool ebay_category_idSpecified {
            get {
                return this.ebay_category_idFieldSpecified;
            }
            set {
                this.ebay_category_idFieldSpecified = value;
                this.RaisePropertyChanged("ebay_category_idSpecified");
            }
        }
        
        public int wp_category_id {
            get {
                return this.wp_category_idField;
            }
            set {
                this.wp_category_idField = value;
                this.RaisePropertyChanged("wp_category_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wp_category_idSpecified {
            get {
                return this.wp_category_idFieldSpecified;
            }
            set {
                this.wp_category_idFieldSpecified = value;
                this.RaisePropertyChanged("wp_category_idSpecified");
            }
        }
        
        public int onet_category_id {
            get {
                return this.onet_category_idField;
            }
            set {
                this.onet_category_idField = value;
                this.RaisePropertyChanged("onet_category_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool onet_category_idSpecified {
            get {
                return this.onet_category_idFieldSpecified;
            }
            set {
                this.onet_category_idFieldSpecified = value;
                this.RaisePropertyChanged("onet_category_idSpecified");
            }
        }
        
        public int interia_category_id {
            get {
                return this.interia_category_idField;
            }
            set {
                this.interia_category_idField = value;
                this.RaisePropertyChanged("interia_category_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool interia_category_idSpecified {
            get {
                return this.interia_category_idFieldSpecified;
            }
            set {
                this.interia_category_idFieldSpecified = value;
                this.RaisePropertyChanged("interia_category_idSpecified");
            }
        }
        
        public int shop_mask {
            get {
                return this.shop_maskField;
            }
            set {
                this.shop_maskField = value;
                this.RaisePropertyChanged("shop_mask");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool shop_maskSpecified {
            get {
                return this.shop_maskFieldSpecified;
            }
            set {
                this.shop_maskFieldSpecified = value;
                this.RaisePropertyChanged("shop_maskSpecified");
            }
        }
        
        public int[] shops {
            get {
                return this.shopsField;
            }
            set {
                this.shopsField = value;
                this.RaisePropertyChanged("shops");
            }
        }
        
        public langType[] lang_data {
            get {
                return this.lang_dataField;
            }
            set {
                this.lang_dataField = value;
                this.RaisePropertyChanged("lang_data");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler value2;
                do {
                    value2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(value2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, value3, value2);
                }
                while ((object.ReferenceEquals(handler, value2) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler value2;
                do {
                    value2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(value2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, value3, value2);
                }
                while ((object.ReferenceEquals(handler, value2) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getCategories")]
    public class errorsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int faultCodeField;
        
        private string faultStringField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        public int faultCode {
            get {
                return this.faultCodeField;
            }
            set {
                this.faultCodeField = value;
                this.RaisePropertyChanged("faultCode");
            }
        }
        
        public string faultString {
            get {
                return this.faultStringField;
            }
            set {
                this.faultStringField = value;
                this.RaisePropertyChanged("faultString");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler value2;
                do {
                    value2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(value2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, value3, value2);
                }
                while ((object.ReferenceEquals(handler, value2) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler value2;
                do {
                    value2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(value2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, value3, value2);
                }
                while ((object.ReferenceEquals(handler, value2) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getCategories")]
    public class responseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private authenticateType authenticateField;
        
        private errorsType errorsField;
        
        private int results_number_allField;
        
        private int results_number_pageField;
        
        private int results_pageField;
        
        private int results_limitField;
        
        private string last_changed_timeField;
        
        private categoryType[] categoriesField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        public authenticateType authenticate {
            get {
                return this.authenticateField;
            }
            set {
                this.authenticateField = value;
                this.RaisePropertyChanged("authenticate");
            }
        }
        
        public errorsType errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
                this.RaisePropertyChanged("errors");
            }
        }
        
        public int results_number_all {
            get {
                return this.results_number_allField;
            }
            set {
                this.results_number_allField = value;
                this.RaisePropertyChanged("results_number_all");
            }
        }
        
        public int results_number_page {
            get {
                return this.results_number_pageField;
            }
            set {
                this.results_number_pageField = value;
                this.RaisePropertyChanged("results_number_page");
            }
        }
        
        public int results_page {
            get {
                return this.results_pageField;
            }
            set {
                this.results_pageField = value;
                this.RaisePropertyChanged("results_page");
            }
        }
        
        public int results_limit {
            get {
                return this.results_limitField;
            }
            set {
                this.results_limitField = value;
                this.RaisePropertyChanged("results_limit");
            }
        }
        
        public string last_changed_time {
            get {
                return this.last_changed_timeField;
            }
            set {
                this.last_changed_timeField = value;
                this.RaisePropertyChanged("last_changed_time");
            }
        }
        
        public categoryType[] categories {
            get {
                return this.categoriesField;
            }
            set {
                this.categoriesField = value;
                this.RaisePropertyChanged("categories");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler value2;
                do {
                    value2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(value2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, value3, value2);
                }
                while ((object.ReferenceEquals(handler, value2) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler value2;
                do {
                    value2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(value2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, value3, value2);
                }
                while ((object.ReferenceEquals(handler, value2) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getCategories")]
    public class paramsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] languagesField;
        
        private int results_pageField;
        
        private bool results_pageFieldSpecified;
        
        private int results_limitField;
        
        private bool results_limitFieldSpecified;
        
        private string return_last_changed_timeField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        public string[] languages {
            get {
                return this.languagesField;
            }
            set {
                this.languagesField = value;
                this.RaisePropertyChanged("languages");
            }
        }
        
        public int results_page {
            get {
                return this.results_pageField;
            }
            set {
                this.results_pageField = value;
                this.RaisePropertyChanged("results_page");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool results_pageSpecified {
            get {
                return this.results_pageFieldSpecified;
            }
            set {
                this.results_pageFieldSpecified = value;
                this.RaisePropertyChanged("results_pageSpecified");
            }
        }
        
        public int results_limit {
            get {
                return this.results_limitField;
            }
            set {
                this.results_limitField = value;
                this.RaisePropertyChanged("results_limit");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool results_limitSpecified {
            get {
                return this.results_limitFieldSpecified;
            }
            set {
                this.results_limitFieldSpecified = value;
                this.RaisePropertyChanged("results_limitSpecified");
            }
        }
        
        public string return_last_changed_time {
            get {
                return this.return_last_changed_timeField;
            }
            set {
                this.return_last_changed_timeField = value;
                this.RaisePropertyChanged("return_last_changed_time");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler value2;
                do {
                    value2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(value2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, value3, value2);
                }
                while ((object.ReferenceEquals(handler, value2) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler value2;
                do {
                    value2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler value3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(value2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, value3, value2);
                }
                while ((object.ReferenceEquals(handler, value2) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class getCategoriesPortTypeClient : System.ServiceModel.ClientBase<getCategoriesPortType>, getCategoriesPortType {
        
        public getCategoriesPortTypeClient() {
        }
        
        public getCategoriesPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public getCategoriesPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public getCategoriesPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public getCategoriesPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public responseType getCategories(requestType getCategories1) {
            return base.Channel.getCategories(getCategories1);
        }
        
        public System.Threading.Tasks.Task<responseType> getCategoriesAsync(requestType getCategories) {
            return base.Channel.getCategoriesAsync(getCategories);
        }
    }
}
