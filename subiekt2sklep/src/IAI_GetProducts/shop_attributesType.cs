namespace subiekt2sklep.IAI_GetProducts
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    public class shop_attributesType : object, System.ComponentModel.INotifyPropertyChanged
    {

        private int shop_idField;

        private bool shop_idFieldSpecified;

        private shopPldType promotionField;

        private shopPldType discountField;

        private shopPldType distinguishedField;

        private shopPldType specialField;

        private shopSizeAttributesType[] size_pricesField;

        private size_attributesType[] shop_size_pricesField;

        private shopPriceComparerType[] price_comparers_pricesField;

        private float price_retailField;

        private bool price_retailFieldSpecified;

        private float price_wholesaleField;

        private bool price_wholesaleFieldSpecified;

        private float price_minimalField;

        private bool price_minimalFieldSpecified;

        private string prices_configField;

        private string currencyField;

        private float price_suggestedField;

        private bool price_suggestedFieldSpecified;

        private float strikethrough_retail_priceField;

        private bool strikethrough_retail_priceFieldSpecified;

        private float strikethrough_wholesale_priceField;

        private bool strikethrough_wholesale_priceFieldSpecified;

        private pricesConfigAutoDetailsType prices_config_auto_detailsField;

        private int prices_config_default_shopField;

        private bool prices_config_default_shopFieldSpecified;

        private float margin_retail_from_avarage_pricesField;

        private bool margin_retail_from_avarage_pricesFieldSpecified;

        private float margin_wholesale_from_avarage_pricesField;

        private bool margin_wholesale_from_avarage_pricesFieldSpecified;

        private pricesConfigAutomatonDetailsType[] prices_config_automaton_detailsField;

        private shopAuctionsPricesType[] auctions_pricesField;

        private auctionTypes[] auctionsField;

        private pricecomparerTypes[] pricecomparersField;

        public int shop_id
        {
            get
            {
                return this.shop_idField;
            }
            set
            {
                this.shop_idField = value;
                this.RaisePropertyChanged("shop_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool shop_idSpecified
        {
            get
            {
                return this.shop_idFieldSpecified;
            }
            set
            {
                this.shop_idFieldSpecified = value;
                this.RaisePropertyChanged("shop_idSpecified");
            }
        }
        
        public shopPldType promotion
        {
            get
            {
                return this.promotionField;
            }
            set
            {
                this.promotionField = value;
                this.RaisePropertyChanged("promotion");
            }
        }
        
        public shopPldType discount
        {
            get
            {
                return this.discountField;
            }
            set
            {
                this.discountField = value;
                this.RaisePropertyChanged("discount");
            }
        }
        
        public shopPldType distinguished
        {
            get
            {
                return this.distinguishedField;
            }
            set
            {
                this.distinguishedField = value;
                this.RaisePropertyChanged("distinguished");
            }
        }
        
        public shopPldType special
        {
            get
            {
                return this.specialField;
            }
            set
            {
                this.specialField = value;
                this.RaisePropertyChanged("special");
            }
        }
        
        public shopSizeAttributesType[] size_prices
        {
            get
            {
                return this.size_pricesField;
            }
            set
            {
                this.size_pricesField = value;
                this.RaisePropertyChanged("size_prices");
            }
        }
        
        public size_attributesType[] shop_size_prices
        {
            get
            {
                return this.shop_size_pricesField;
            }
            set
            {
                this.shop_size_pricesField = value;
                this.RaisePropertyChanged("shop_size_prices");
            }
        }
        
        public shopPriceComparerType[] price_comparers_prices
        {
            get
            {
                return this.price_comparers_pricesField;
            }
            set
            {
                this.price_comparers_pricesField = value;
                this.RaisePropertyChanged("price_comparers_prices");
            }
        }
        
        public float price_retail
        {
            get
            {
                return this.price_retailField;
            }
            set
            {
                this.price_retailField = value;
                this.RaisePropertyChanged("price_retail");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_retailSpecified
        {
            get
            {
                return this.price_retailFieldSpecified;
            }
            set
            {
                this.price_retailFieldSpecified = value;
                this.RaisePropertyChanged("price_retailSpecified");
            }
        }
        
        public float price_wholesale
        {
            get
            {
                return this.price_wholesaleField;
            }
            set
            {
                this.price_wholesaleField = value;
                this.RaisePropertyChanged("price_wholesale");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_wholesaleSpecified
        {
            get
            {
                return this.price_wholesaleFieldSpecified;
            }
            set
            {
                this.price_wholesaleFieldSpecified = value;
                this.RaisePropertyChanged("price_wholesaleSpecified");
            }
        }
        
        public float price_minimal
        {
            get
            {
                return this.price_minimalField;
            }
            set
            {
                this.price_minimalField = value;
                this.RaisePropertyChanged("price_minimal");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_minimalSpecified
        {
            get
            {
                return this.price_minimalFieldSpecified;
            }
            set
            {
                this.price_minimalFieldSpecified = value;
                this.RaisePropertyChanged("price_minimalSpecified");
            }
        }
        
        public string prices_config
        {
            get
            {
                return this.prices_configField;
            }
            set
            {
                this.prices_configField = value;
                this.RaisePropertyChanged("prices_config");
            }
        }
        
        public string currency
        {
            get
            {
                return this.currencyField;
            }
            set
            {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        public float price_suggested
        {
            get
            {
                return this.price_suggestedField;
            }
            set
            {
                this.price_suggestedField = value;
                this.RaisePropertyChanged("price_suggested");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_suggestedSpecified
        {
            get
            {
                return this.price_suggestedFieldSpecified;
            }
            set
            {
                this.price_suggestedFieldSpecified = value;
                this.RaisePropertyChanged("price_suggestedSpecified");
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
        
        public pricesConfigAutoDetailsType prices_config_auto_details
        {
            get
            {
                return this.prices_config_auto_detailsField;
            }
            set
            {
                this.prices_config_auto_detailsField = value;
                this.RaisePropertyChanged("prices_config_auto_details");
            }
        }
        
        public int prices_config_default_shop
        {
            get
            {
                return this.prices_config_default_shopField;
            }
            set
            {
                this.prices_config_default_shopField = value;
                this.RaisePropertyChanged("prices_config_default_shop");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool prices_config_default_shopSpecified
        {
            get
            {
                return this.prices_config_default_shopFieldSpecified;
            }
            set
            {
                this.prices_config_default_shopFieldSpecified = value;
                this.RaisePropertyChanged("prices_config_default_shopSpecified");
            }
        }
        
        public float margin_retail_from_avarage_prices
        {
            get
            {
                return this.margin_retail_from_avarage_pricesField;
            }
            set
            {
                this.margin_retail_from_avarage_pricesField = value;
                this.RaisePropertyChanged("margin_retail_from_avarage_prices");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_retail_from_avarage_pricesSpecified
        {
            get
            {
                return this.margin_retail_from_avarage_pricesFieldSpecified;
            }
            set
            {
                this.margin_retail_from_avarage_pricesFieldSpecified = value;
                this.RaisePropertyChanged("margin_retail_from_avarage_pricesSpecified");
            }
        }
        
        public float margin_wholesale_from_avarage_prices
        {
            get
            {
                return this.margin_wholesale_from_avarage_pricesField;
            }
            set
            {
                this.margin_wholesale_from_avarage_pricesField = value;
                this.RaisePropertyChanged("margin_wholesale_from_avarage_prices");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool margin_wholesale_from_avarage_pricesSpecified
        {
            get
            {
                return this.margin_wholesale_from_avarage_pricesFieldSpecified;
            }
            set
            {
                this.margin_wholesale_from_avarage_pricesFieldSpecified = value;
                this.RaisePropertyChanged("margin_wholesale_from_avarage_pricesSpecified");
            }
        }
        
        public pricesConfigAutomatonDetailsType[] prices_config_automaton_details
        {
            get
            {
                return this.prices_config_automaton_detailsField;
            }
            set
            {
                this.prices_config_automaton_detailsField = value;
                this.RaisePropertyChanged("prices_config_automaton_details");
            }
        }
        
        public shopAuctionsPricesType[] auctions_prices
        {
            get
            {
                return this.auctions_pricesField;
            }
            set
            {
                this.auctions_pricesField = value;
                this.RaisePropertyChanged("auctions_prices");
            }
        }
        
        public auctionTypes[] auctions
        {
            get
            {
                return this.auctionsField;
            }
            set
            {
                this.auctionsField = value;
                this.RaisePropertyChanged("auctions");
            }
        }
        
        public pricecomparerTypes[] pricecomparers
        {
            get
            {
                return this.pricecomparersField;
            }
            set
            {
                this.pricecomparersField = value;
                this.RaisePropertyChanged("pricecomparers");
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
