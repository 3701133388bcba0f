namespace subiekt2sklep.IAI_GetProducts
{
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    public class paramsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string return_productsField;
        
        private string[] return_elementsField;
        
        private string availableField;
        
        private string visibleField;
        
        private int versionField;
        
        private bool versionFieldSpecified;
        
        private string promotionField;
        
        private string discountField;
        
        private string distinguishedField;
        
        private string specialField;
        
        private string for_points_sellingField;
        
        private string on_observed_by_clients_listField;
        
        private string skip_default_productField;
        
        private categoryType[] categoriesField;
        
        private producerType[] producersField;
        
        private productqType[] productsField;
        
        private indexType[] indexesField;
        
        private shopType[] shopsField;
        
        private int[] promotionsField;
        
        private dateType dateField;
        
        private parameterRequestType[] parametersField;
        
        private traitRequestType[] traitsField;
        
        private seriesType[] seriesField;
        
        private unitType[] unitsField;
        
        private warrantyType[] warrantiesField;
        
        private int results_pageField;
        
        private bool results_pageFieldSpecified;
        
        private int results_limitField;
        
        private bool results_limitFieldSpecified;
        
        private int[] delivererField;
        
        private string contains_textField;
        
        private string contains_code_partField;
        
        private availbleStocksType available_in_stocksField;
        
        private availableAuctionsType available_in_auctionsField;
        
        private orderByType[] order_byField;
        
        private string langField;
        
        private string currencyField;
        
        private string product_prices_in_currencyField;
        
        private string product_item_in_currencyField;
        
        private string noteField;
        
        private string export_to_pricecomparersField;
        
        private string export_to_amazon_marketplaceField;
        
        private string bestsellerField;
        
        private searchByShopArrayType search_by_shopsField;
        
        private string new_productField;
        
        private priceRangeType price_rangeField;
        
        private float[] vat_ratesField;
        
        private string vat_freeField;
        
        private string has_wholesale_priceField;
        
        private string persistentField;
        
        private string product_version_returnField;
        
        private string sum_in_basketField;
        
        private product_typeValues product_typeField;
        
        private menu_items menu_itemsField;
        
        private int location_idField;

        private bool location_idFieldSpecified;

        private string location_text_idField;

        /// <remarks/>
        public string return_products {
            get {
                return this.return_productsField;
            }
            set {
                this.return_productsField = value;
                this.RaisePropertyChanged("return_products");
            }
        }
        
        /// <remarks/>
        public string[] return_elements {
            get {
                return this.return_elementsField;
            }
            set {
                this.return_elementsField = value;
                this.RaisePropertyChanged("return_elements");
            }
        }
        
        /// <remarks/>
        public string available {
            get {
                return this.availableField;
            }
            set {
                this.availableField = value;
                this.RaisePropertyChanged("available");
            }
        }
        
        /// <remarks/>
        public string visible {
            get {
                return this.visibleField;
            }
            set {
                this.visibleField = value;
                this.RaisePropertyChanged("visible");
            }
        }
        
        /// <remarks/>
        public int version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
                this.RaisePropertyChanged("version");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool versionSpecified {
            get {
                return this.versionFieldSpecified;
            }
            set {
                this.versionFieldSpecified = value;
                this.RaisePropertyChanged("versionSpecified");
            }
        }
        
        /// <remarks/>
        public string promotion {
            get {
                return this.promotionField;
            }
            set {
                this.promotionField = value;
                this.RaisePropertyChanged("promotion");
            }
        }
        
        /// <remarks/>
        public string discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
                this.RaisePropertyChanged("discount");
            }
        }
        
        /// <remarks/>
        public string distinguished {
            get {
                return this.distinguishedField;
            }
            set {
                this.distinguishedField = value;
                this.RaisePropertyChanged("distinguished");
            }
        }
        
        /// <remarks/>
        public string special {
            get {
                return this.specialField;
            }
            set {
                this.specialField = value;
                this.RaisePropertyChanged("special");
            }
        }
        
        /// <remarks/>
        public string for_points_selling {
            get {
                return this.for_points_sellingField;
            }
            set {
                this.for_points_sellingField = value;
                this.RaisePropertyChanged("for_points_selling");
            }
        }
        
        /// <remarks/>
        public string on_observed_by_clients_list {
            get {
                return this.on_observed_by_clients_listField;
            }
            set {
                this.on_observed_by_clients_listField = value;
                this.RaisePropertyChanged("on_observed_by_clients_list");
            }
        }
        
        /// <remarks/>
        public string skip_default_product {
            get {
                return this.skip_default_productField;
            }
            set {
                this.skip_default_productField = value;
                this.RaisePropertyChanged("skip_default_product");
            }
        }
        
        /// <remarks/>
        public categoryType[] categories {
            get {
                return this.categoriesField;
            }
            set {
                this.categoriesField = value;
                this.RaisePropertyChanged("categories");
            }
        }
        
        /// <remarks/>
        public producerType[] producers {
            get {
                return this.producersField;
            }
            set {
                this.producersField = value;
                this.RaisePropertyChanged("producers");
            }
        }
        
        /// <remarks/>
        public productqType[] products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
                this.RaisePropertyChanged("products");
            }
        }
        
        /// <remarks/>
        public indexType[] indexes {
            get {
                return this.indexesField;
            }
            set {
                this.indexesField = value;
                this.RaisePropertyChanged("indexes");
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
        public int[] promotions {
            get {
                return this.promotionsField;
            }
            set {
                this.promotionsField = value;
                this.RaisePropertyChanged("promotions");
            }
        }
        
        /// <remarks/>
        public dateType date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
                this.RaisePropertyChanged("date");
            }
        }
        
        /// <remarks/>
        public parameterRequestType[] parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
                this.RaisePropertyChanged("parameters");
            }
        }
        
        /// <remarks/>
        public traitRequestType[] traits {
            get {
                return this.traitsField;
            }
            set {
                this.traitsField = value;
                this.RaisePropertyChanged("traits");
            }
        }
        
        /// <remarks/>
        public seriesType[] series {
            get {
                return this.seriesField;
            }
            set {
                this.seriesField = value;
                this.RaisePropertyChanged("series");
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
        public int results_page {
            get {
                return this.results_pageField;
            }
            set {
                this.results_pageField = value;
                this.RaisePropertyChanged("results_page");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public int results_limit {
            get {
                return this.results_limitField;
            }
            set {
                this.results_limitField = value;
                this.RaisePropertyChanged("results_limit");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public int[] deliverer {
            get {
                return this.delivererField;
            }
            set {
                this.delivererField = value;
                this.RaisePropertyChanged("deliverer");
            }
        }
        
        /// <remarks/>
        public string contains_text {
            get {
                return this.contains_textField;
            }
            set {
                this.contains_textField = value;
                this.RaisePropertyChanged("contains_text");
            }
        }
        
        /// <remarks/>
        public string contains_code_part {
            get {
                return this.contains_code_partField;
            }
            set {
                this.contains_code_partField = value;
                this.RaisePropertyChanged("contains_code_part");
            }
        }
        
        /// <remarks/>
        public availbleStocksType available_in_stocks {
            get {
                return this.available_in_stocksField;
            }
            set {
                this.available_in_stocksField = value;
                this.RaisePropertyChanged("available_in_stocks");
            }
        }
        
        /// <remarks/>
        public availableAuctionsType available_in_auctions {
            get {
                return this.available_in_auctionsField;
            }
            set {
                this.available_in_auctionsField = value;
                this.RaisePropertyChanged("available_in_auctions");
            }
        }
        
        /// <remarks/>
        public orderByType[] order_by {
            get {
                return this.order_byField;
            }
            set {
                this.order_byField = value;
                this.RaisePropertyChanged("order_by");
            }
        }
        
        /// <remarks/>
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
                this.RaisePropertyChanged("lang");
            }
        }
        
        /// <remarks/>
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        /// <remarks/>
        public string product_prices_in_currency {
            get {
                return this.product_prices_in_currencyField;
            }
            set {
                this.product_prices_in_currencyField = value;
                this.RaisePropertyChanged("product_prices_in_currency");
            }
        }
        
        /// <remarks/>
        public string product_item_in_currency {
            get {
                return this.product_item_in_currencyField;
            }
            set {
                this.product_item_in_currencyField = value;
                this.RaisePropertyChanged("product_item_in_currency");
            }
        }
        
        /// <remarks/>
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }
        
        /// <remarks/>
        public string export_to_pricecomparers {
            get {
                return this.export_to_pricecomparersField;
            }
            set {
                this.export_to_pricecomparersField = value;
                this.RaisePropertyChanged("export_to_pricecomparers");
            }
        }
        
        /// <remarks/>
        public string export_to_amazon_marketplace {
            get {
                return this.export_to_amazon_marketplaceField;
            }
            set {
                this.export_to_amazon_marketplaceField = value;
                this.RaisePropertyChanged("export_to_amazon_marketplace");
            }
        }
        
        /// <remarks/>
        public string bestseller {
            get {
                return this.bestsellerField;
            }
            set {
                this.bestsellerField = value;
                this.RaisePropertyChanged("bestseller");
            }
        }
        
        /// <remarks/>
        public searchByShopArrayType search_by_shops {
            get {
                return this.search_by_shopsField;
            }
            set {
                this.search_by_shopsField = value;
                this.RaisePropertyChanged("search_by_shops");
            }
        }
        
        /// <remarks/>
        public string new_product {
            get {
                return this.new_productField;
            }
            set {
                this.new_productField = value;
                this.RaisePropertyChanged("new_product");
            }
        }
        
        /// <remarks/>
        public priceRangeType price_range {
            get {
                return this.price_rangeField;
            }
            set {
                this.price_rangeField = value;
                this.RaisePropertyChanged("price_range");
            }
        }
        
        /// <remarks/>
        public float[] vat_rates {
            get {
                return this.vat_ratesField;
            }
            set {
                this.vat_ratesField = value;
                this.RaisePropertyChanged("vat_rates");
            }
        }
        
        /// <remarks/>
        public string vat_free {
            get {
                return this.vat_freeField;
            }
            set {
                this.vat_freeField = value;
                this.RaisePropertyChanged("vat_free");
            }
        }
        
        /// <remarks/>
        public string has_wholesale_price {
            get {
                return this.has_wholesale_priceField;
            }
            set {
                this.has_wholesale_priceField = value;
                this.RaisePropertyChanged("has_wholesale_price");
            }
        }
        
        /// <remarks/>
        public string persistent {
            get {
                return this.persistentField;
            }
            set {
                this.persistentField = value;
                this.RaisePropertyChanged("persistent");
            }
        }
        
        /// <remarks/>
        public string product_version_return {
            get {
                return this.product_version_returnField;
            }
            set {
                this.product_version_returnField = value;
                this.RaisePropertyChanged("product_version_return");
            }
        }
        
        /// <remarks/>
        public string sum_in_basket {
            get {
                return this.sum_in_basketField;
            }
            set {
                this.sum_in_basketField = value;
                this.RaisePropertyChanged("sum_in_basket");
            }
        }
        
        /// <remarks/>
        public product_typeValues product_type {
            get {
                return this.product_typeField;
            }
            set {
                this.product_typeField = value;
                this.RaisePropertyChanged("product_type");
            }
        }
        
        /// <remarks/>
        public menu_items menu_items {
            get {
                return this.menu_itemsField;
            }
            set {
                this.menu_itemsField = value;
                this.RaisePropertyChanged("menu_items");
            }
        }
        
        /// <remarks/>
        public int location_id {
            get {
                return this.location_idField;
            }
            set {
                this.location_idField = value;
                this.RaisePropertyChanged("location_id");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool location_idSpecified {
            get {
                return this.location_idFieldSpecified;
            }
            set {
                this.location_idFieldSpecified = value;
                this.RaisePropertyChanged("location_idSpecified");
            }
        }

        /// <remarks/>
        public string location_text_id {
            get {
                return this.location_text_idField;
            }
            set {
                this.location_text_idField = value;
                this.RaisePropertyChanged("location_text_id");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getProductsPortTypeClient : System.ServiceModel.ClientBase<subiekt2sklep.IAI_GetProducts.getProductsPortType>, subiekt2sklep.IAI_GetProducts.getProductsPortType {
        public getProductsPortTypeClient() {
        }
        
        public getProductsPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public getProductsPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public getProductsPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public getProductsPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public subiekt2sklep.IAI_GetProducts.responseType getProducts(subiekt2sklep.IAI_GetProducts.requestType getProducts1) {
            return base.Channel.getProducts(getProducts1);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<subiekt2sklep.IAI_GetProducts.responseType> getProductsAsync(subiekt2sklep.IAI_GetProducts.requestType getProducts) {
            return base.Channel.getProductsAsync(getProducts);
        }
    }
}
