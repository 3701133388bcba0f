namespace subiekt2sklep.IAI_GetShopsData {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getShopsData")]
    public class panelSettingsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string default_lang_idField;
        
        private string basecurrency_idField;
        
        private string stocks_change_disabledField;
        
        private stockStateConfigType stock_state_configField;
        
        private bool stock_state_configFieldSpecified;
        
        private mainStockSystemType main_stock_systemField;
        
        private bool main_stock_systemFieldSpecified;
        
        private bool salesDocumentsAreCreatedByClientField;
        
        private bool salesDocumentsAreCreatedByClientFieldSpecified;
        
        private searchByCodeType search_by_codeField;
        
        /// <remarks/>
        public string default_lang_id {
            get {
                return this.default_lang_idField;
            }
            set {
                this.default_lang_idField = value;
                this.RaisePropertyChanged("default_lang_id");
            }
        }
        
        /// <remarks/>
        public string basecurrency_id {
            get {
                return this.basecurrency_idField;
            }
            set {
                this.basecurrency_idField = value;
                this.RaisePropertyChanged("basecurrency_id");
            }
        }
        
        /// <remarks/>
        public string stocks_change_disabled {
            get {
                return this.stocks_change_disabledField;
            }
            set {
                this.stocks_change_disabledField = value;
                this.RaisePropertyChanged("stocks_change_disabled");
            }
        }
        
        /// <remarks/>
        public stockStateConfigType stock_state_config {
            get {
                return this.stock_state_configField;
            }
            set {
                this.stock_state_configField = value;
                this.RaisePropertyChanged("stock_state_config");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stock_state_configSpecified {
            get {
                return this.stock_state_configFieldSpecified;
            }
            set {
                this.stock_state_configFieldSpecified = value;
                this.RaisePropertyChanged("stock_state_configSpecified");
            }
        }
        
        /// <remarks/>
        public mainStockSystemType main_stock_system {
            get {
                return this.main_stock_systemField;
            }
            set {
                this.main_stock_systemField = value;
                this.RaisePropertyChanged("main_stock_system");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool main_stock_systemSpecified {
            get {
                return this.main_stock_systemFieldSpecified;
            }
            set {
                this.main_stock_systemFieldSpecified = value;
                this.RaisePropertyChanged("main_stock_systemSpecified");
            }
        }
        
        /// <remarks/>
        public bool salesDocumentsAreCreatedByClient {
            get {
                return this.salesDocumentsAreCreatedByClientField;
            }
            set {
                this.salesDocumentsAreCreatedByClientField = value;
                this.RaisePropertyChanged("salesDocumentsAreCreatedByClient");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool salesDocumentsAreCreatedByClientSpecified {
            get {
                return this.salesDocumentsAreCreatedByClientFieldSpecified;
            }
            set {
                this.salesDocumentsAreCreatedByClientFieldSpecified = value;
                this.RaisePropertyChanged("salesDocumentsAreCreatedByClientSpecified");
            }
        }
        
        /// <remarks/>
        public searchByCodeType search_by_code {
            get {
                return this.search_by_codeField;
            }
            set {
                this.search_by_codeField = value;
                this.RaisePropertyChanged("search_by_code");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getShopsData")]
    public class languageType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string lang_idField;
        
        private string lang_nameField;
        
        /// <remarks/>
        public string lang_id {
            get {
                return this.lang_idField;
            }
            set {
                this.lang_idField = value;
                this.RaisePropertyChanged("lang_id");
            }
        }
        
        /// <remarks/>
        public string lang_name {
            get {
                return this.lang_nameField;
            }
            set {
                this.lang_nameField = value;
                this.RaisePropertyChanged("lang_name");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getShopsData")]
    public class shopOwnerDataType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string company_nameField;
        
        private string company_short_nameField;
        
        private string nipField;
        
        private string regonField;
        
        private string krsField;
        
        private string addressField;
        
        private string zipcodeField;
        
        private string cityField;
        
        private string countryField;
        
        private bool vATRegisteredField;
        
        private bool vATRegisteredFieldSpecified;
        
        /// <remarks/>
        public string company_name {
            get {
                return this.company_nameField;
            }
            set {
                this.company_nameField = value;
                this.RaisePropertyChanged("company_name");
            }
        }
        
        /// <remarks/>
        public string company_short_name {
            get {
                return this.company_short_nameField;
            }
            set {
                this.company_short_nameField = value;
                this.RaisePropertyChanged("company_short_name");
            }
        }
        
        /// <remarks/>
        public string nip {
            get {
                return this.nipField;
            }
            set {
                this.nipField = value;
                this.RaisePropertyChanged("nip");
            }
        }
        
        /// <remarks/>
        public string regon {
            get {
                return this.regonField;
            }
            set {
                this.regonField = value;
                this.RaisePropertyChanged("regon");
            }
        }
        
        /// <remarks/>
        public string krs {
            get {
                return this.krsField;
            }
            set {
                this.krsField = value;
                this.RaisePropertyChanged("krs");
            }
        }
        
        /// <remarks/>
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged("address");
            }
        }
        
        /// <remarks/>
        public string zipcode {
            get {
                return this.zipcodeField;
            }
            set {
                this.zipcodeField = value;
                this.RaisePropertyChanged("zipcode");
            }
        }
        
        /// <remarks/>
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }
        
        /// <remarks/>
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }
        
        /// <remarks/>
        public bool VATRegistered {
            get {
                return this.vATRegisteredField;
            }
            set {
                this.vATRegisteredField = value;
                this.RaisePropertyChanged("VATRegistered");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool VATRegisteredSpecified {
            get {
                return this.vATRegisteredFieldSpecified;
            }
            set {
                this.vATRegisteredFieldSpecified = value;
                this.RaisePropertyChanged("VATRegisteredSpecified");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getShopsData")]
    public class errorsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int faultCodeField;
        
        private string faultStringField;
        
        /// <remarks/>
        public int faultCode {
            get {
                return this.faultCodeField;
            }
            set {
                this.faultCodeField = value;
                this.RaisePropertyChanged("faultCode");
            }
        }
        
        /// <remarks/>
        public string faultString {
            get {
                return this.faultStringField;
            }
            set {
                this.faultStringField = value;
                this.RaisePropertyChanged("faultString");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getShopsData")]
    public class responseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private errorsType errorsField;
        
        private int client_idField;
        
        private bool client_idFieldSpecified;
        
        private bool dedicated_serverField;
        
        private bool dedicated_serverFieldSpecified;
        
        private shopOwnerDataType shop_owner_dataField;
        
        private languageType[] languagesField;
        
        private string panel_lang_id_defaultField;
        
        private string panel_basecurrency_idField;
        
        private panelSettingsType panel_settingsField;
        
        private panelLiteralsType panel_literalsField;
        
        private stockType[] stocksField;
        
        private shopType[] shopsField;
        
        private unitType[] unitsField;
        
        private warrantyType[] warrantiesField;
        
        private delivererType[] deliverersField;
        
        private productDelivererType[] product_deliverersField;
        
        private vatRateType[] vat_ratesField;
        
        private auctionSystemType[] auction_systemsField;
        
        private availabilityProfileType[] availability_profilesField;
        
        private rebateProfileType[] rebate_profilesField;
        
        private picturesSettingsType pictures_settingsField;
        
        private priceComparerType[] price_comparersField;
        
        private string inv_prod_name_templaceField;
        
        private printerType[] printersField;
        
        private printerType[] fiscal_printersField;
        
        private string typeOfPrinterProtocolAdressField;
        
        /// <remarks/>
        public errorsType errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
                this.RaisePropertyChanged("errors");
            }
        }
        
        /// <remarks/>
        public int client_id {
            get {
                return this.client_idField;
            }
            set {
                this.client_idField = value;
                this.RaisePropertyChanged("client_id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool client_idSpecified {
            get {
                return this.client_idFieldSpecified;
            }
            set {
                this.client_idFieldSpecified = value;
                this.RaisePropertyChanged("client_idSpecified");
            }
        }
        
        /// <remarks/>
        public bool dedicated_server {
            get {
                return this.dedicated_serverField;
            }
            set {
                this.dedicated_serverField = value;
                this.RaisePropertyChanged("dedicated_server");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool dedicated_serverSpecified {
            get {
                return this.dedicated_serverFieldSpecified;
            }
            set {
                this.dedicated_serverFieldSpecified = value;
                this.RaisePropertyChanged("dedicated_serverSpecified");
            }
        }
        
        /// <remarks/>
        public shopOwnerDataType shop_owner_data {
            get {
                return this.shop_owner_dataField;
            }
            set {
                this.shop_owner_dataField = value;
                this.RaisePropertyChanged("shop_owner_data");
            }
        }
        
        /// <remarks/>
        public languageType[] languages {
            get {
                return this.languagesField;
            }
            set {
                this.languagesField = value;
                this.RaisePropertyChanged("languages");
            }
        }
        
        /// <remarks/>
        public string panel_lang_id_default {
            get {
                return this.panel_lang_id_defaultField;
            }
            set {
                this.panel_lang_id_defaultField = value;
                this.RaisePropertyChanged("panel_lang_id_default");
            }
        }

        /// <remarks/>
        public string panel_basecurrency_id {
            get {
                return this.panel_basecurrency_idField;
            }
            set {
                this.panel_basecurrency_idField = value;
                this.RaisePropertyChanged("panel_basecurrency_id");
            }
        }
        
        /// <remarks/>
        public panelSettingsType panel_settings {
            get {
                return this.panel_settingsField;
            }
            set {
                this.panel_settingsField = value;
                this.RaisePropertyChanged("panel_settings");
            }
        }
        
        /// <remarks/>
        public panelLiteralsType panel_literals {
            get {
                return this.panel_literalsField;
            }
            set {
                this.panel_literalsField = value;
                this.RaisePropertyChanged("panel_literals");
            }
        }
        
        /// <remarks/>
        public stockType[] stocks {
            get {
                return this.stocksField;
            }
            set {
                this.stocksField = value;
                this.RaisePropertyChanged("stocks");
            }
        }
        
        /// <remarks/>
        public shopType[] shops {
            get {
                return this.shopsField;
            }
            set {
                this.shopsField = value;
                this.RaisePropertyChanged("shops");
            }
        }
        
        /// <remarks/>
        public unitType[] units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
                this.RaisePropertyChanged("units");
            }
        }
        
        /// <remarks/>
        public warrantyType[] warranties {
            get {
                return this.warrantiesField;
            }
            set {
                this.warrantiesField = value;
                this.RaisePropertyChanged("warranties");
            }
        }
        
        /// <remarks/>
        public delivererType[] deliverers {
            get {
                return this.deliverersField;
            }
            set {
                this.deliverersField = value;
                this.RaisePropertyChanged("deliverers");
            }
        }
        
        /// <remarks/>
        public productDelivererType[] product_deliverers {
            get {
                return this.product_deliverersField;
            }
            set {
                this.product_deliverersField = value;
                this.RaisePropertyChanged("product_deliverers");
            }
        }
        
        /// <remarks/>
        public vatRateType[] vat_rates {
            get {
                return this.vat_ratesField;
            }
            set {
                this.vat_ratesField = value;
                this.RaisePropertyChanged("vat_rates");
            }
        }
        
        /// <remarks/>
        public auctionSystemType[] auction_systems {
            get {
                return this.auction_systemsField;
            }
            set {
                this.auction_systemsField = value;
                this.RaisePropertyChanged("auction_systems");
            }
        }
        
        /// <remarks/>
        public availabilityProfileType[] availability_profiles {
            get {
                return this.availability_profilesField;
            }
            set {
                this.availability_profilesField = value;
                this.RaisePropertyChanged("availability_profiles");
            }
        }
        
        /// <remarks/>
        public rebateProfileType[] rebate_profiles {
            get {
                return this.rebate_profilesField;
            }
            set {
                this.rebate_profilesField = value;
                this.RaisePropertyChanged("rebate_profiles");
            }
        }
        
        /// <remarks/>
        public picturesSettingsType pictures_settings {
            get {
                return this.pictures_settingsField;
            }
            set {
                this.pictures_settingsField = value;
                this.RaisePropertyChanged("pictures_settings");
            }
        }
        
        /// <remarks/>
        public priceComparerType[] price_comparers {
            get {
                return this.price_comparersField;
            }
            set {
                this.price_comparersField = value;
                this.RaisePropertyChanged("price_comparers");
            }
        }
        
        /// <remarks/>
        public string inv_prod_name_templace {
            get {
                return this.inv_prod_name_templaceField;
            }
            set {
                this.inv_prod_name_templaceField = value;
                this.RaisePropertyChanged("inv_prod_name_templace");
            }
        }
        
        /// <remarks/>
        public printerType[] printers {
            get {
                return this.printersField;
            }
            set {
                this.printersField = value;
                this.RaisePropertyChanged("printers");
            }
        }
        
        /// <remarks/>
        public printerType[] fiscal_printers {
            get {
                return this.fiscal_printersField;
            }
            set {
                this.fiscal_printersField = value;
                this.RaisePropertyChanged("fiscal_printers");
            }
        }
        
        /// <remarks/>
        public string typeOfPrinterProtocolAdress {
            get {
                return this.typeOfPrinterProtocolAdressField;
            }
            set {
                this.typeOfPrinterProtocolAdressField = value;
                this.RaisePropertyChanged("typeOfPrinterProtocolAdress");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getShopsDataPortTypeClient : System.ServiceModel.ClientBase<subiekt2sklep.IAI_GetShopsData.getShopsDataPortType>, subiekt2sklep.IAI_GetShopsData.getShopsDataPortType {
        
        public getShopsDataPortTypeClient() {
        }
        
        public getShopsDataPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public getShopsDataPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public getShopsDataPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public getShopsDataPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public subiekt2sklep.IAI_GetShopsData.responseType getShopsData(subiekt2sklep.IAI_GetShopsData.requestType getShopsData1) {
            return base.Channel.getShopsData(getShopsData1);
        }
        
        public System.Threading.Tasks.Task<subiekt2sklep.IAI_GetShopsData.responseType> getShopsDataAsync(subiekt2sklep.IAI_GetShopsData.requestType getShopsData) {
            return base.Channel.getShopsDataAsync(getShopsData);
        }
    }
}
