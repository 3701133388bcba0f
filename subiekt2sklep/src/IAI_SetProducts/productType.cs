namespace subiekt2sklep.IAI_SetProducts
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public class productType : object, System.ComponentModel.INotifyPropertyChanged
    {

        private int idField;

        private bool idFieldSpecified;

        private string indexField;

        private string product_sizecodeField;

        private string producer_codeField;

        private string codeField;

        private string taxcodeField;

        private int inwrapperField;

        private bool inwrapperFieldSpecified;

        private float sellby_retailField;

        private bool sellby_retailFieldSpecified;

        private float sellby_wholesaleField;

        private bool sellby_wholesaleFieldSpecified;

        private int category_idField;

        private bool category_idFieldSpecified;

        private string category_nameField;

        private int producer_idField;

        private bool producer_idFieldSpecified;

        private string producer_nameField;

        private int unit_idField;

        private bool unit_idFieldSpecified;

        private int series_idField;

        private bool series_idFieldSpecified;

        private string series_nameField;

        private int size_group_idField;

        private bool size_group_idFieldSpecified;

        private string price_change_modeField;

        private float retail_priceField;

        private bool retail_priceFieldSpecified;

        private float retail_price_netField;

        private bool retail_price_netFieldSpecified;

        private float wholesale_priceField;

        private bool wholesale_priceFieldSpecified;

        private float wholesale_price_netField;

        private bool wholesale_price_netFieldSpecified;

        private float minimal_priceField;

        private bool minimal_priceFieldSpecified;

        private float minimal_price_netField;

        private bool minimal_price_netFieldSpecified;

        private float pos_priceField;

        private bool pos_priceFieldSpecified;

        private float pos_price_netField;

        private bool pos_price_netFieldSpecified;

        private float price_srpField;

        private bool price_srpFieldSpecified;

        private float price_srp_netField;

        private bool price_srp_netFieldSpecified;

        private float strikethrough_retail_priceField;

        private bool strikethrough_retail_priceFieldSpecified;

        private float strikethrough_retail_price_netField;

        private bool strikethrough_retail_price_netFieldSpecified;

        private float strikethrough_wholesale_priceField;

        private bool strikethrough_wholesale_priceFieldSpecified;

        private float strikethrough_wholesale_price_netField;

        private bool strikethrough_wholesale_price_netFieldSpecified;

        private float vatField;

        private bool vatFieldSpecified;

        private string vat_freeField;

        private auctionPriceType[] auction_pricesField;

        private priceComparerPriceType[] price_comparers_pricesField;

        private string enable_in_posField;

        private float advanceField;

        private bool advanceFieldSpecified;

        private string noteField;

        private hotspotsZonesType hotspots_zonesField;

        private float profit_pointsField;

        private bool profit_pointsFieldSpecified;

        private pointsType pointsField;

        private loyaltyPointsType[] loyaltyPointsField;

        private int weightField;

        private bool weightFieldSpecified;

        private string visibleField;

        private string persistentField;

        private int shops_maskField;

        private bool shops_maskFieldSpecified;

        private int complex_notesField;

        private bool complex_notesFieldSpecified;

        private string export_to_pricecomparersField;

        private string export_to_amazon_marketplaceField;

        private string export_to_strefa_marek_allegroField;

        private int export_to_sma_presetField;

        private bool export_to_sma_presetFieldSpecified;

        private int available_profileField;

        private bool available_profileFieldSpecified;

        private int rebateField;

        private bool rebateFieldSpecified;

        private int warrantyField;

        private bool warrantyFieldSpecified;

        private int sizeschartField;

        private bool sizeschartFieldSpecified;

        private string sizeschart_nameField;

        private int priorityField;

        private bool priorityFieldSpecified;

        private priorityInMenuNode[] priority_in_menu_nodesField;

        private string iconField;

        private string auction_iconField;

        private string group_iconField;

        private string[] picturesField;

        private pictureReplaceType[] pictures_replaceField;

        private pddType promotionField;

        private pddType discountField;

        private pddType distinguishedField;

        private pddType specialField;

        private traitType[] traitsField;

        private associatedProductType[] associated_productsField;

        private sizeType[] sizesField;

        private attachmentType[] attachmentsField;

        private attachmentLangIdType[] remove_attachmentsField;

        private bool remove_virtual_attachmentsField;

        private bool remove_virtual_attachmentsFieldSpecified;

        private virtual_attachmentType[] virtual_attachmentsField;

        private attachment_operationValues attachment_operationField;

        private bool attachment_operationFieldSpecified;

        private shopType[] shopsField;

        private product_sizecodeType product_sizecode_dataField;

        private ndlType nameField;

        private ndlType auction_nameField;

        private ndlType pricecomparer_nameField;

        private ndlType descriptionField;

        private ndlType long_descriptionField;

        private ndlType auction_long_descriptionField;

        private ndlType meta_titleField;

        private ndlType meta_descriptionField;

        private ndlType meta_keywordsField;

        private versionDataType version_dataField;

        private string currencyField;

        private currencyShopType[] currency_shopField;

        private int delivererField;

        private bool delivererFieldSpecified;

        private traits_change_modeType traits_change_modeField;

        private bool traits_change_modeFieldSpecified;

        private deliveryTimeType delivery_timeField;

        private parameterType[] parametersField;

        private bool clear_parametersField;

        private bool clear_parametersFieldSpecified;

        private changeParameterType[] change_parameters_distinctionField;

        private vatChangeType vat_change_modeField;

        private bool vat_change_modeFieldSpecified;

        private menuitemType[] menu_itemsField;

        private menuclearType menu_clearField;

        private string sum_in_basketField;

        private shops_prices_configValues shops_prices_configField;

        private bool shops_prices_configFieldSpecified;

        private pos_prices_configValues pos_prices_configField;

        private bool pos_prices_configFieldSpecified;

        private product_typeValues product_typeField;

        private bool product_typeFieldSpecified;

        private priceRoundModeType price_round_modeField;

        private bool price_round_modeFieldSpecified;

        private stockTypeQuantityMode availability_management_typeField;

        private bool availability_management_typeFieldSpecified;

        private string[] remove_product_sizesField;

        private bool remove_all_unused_product_sizesField;

        private bool remove_all_unused_product_sizesFieldSpecified;

        private int product_shipment_profile_idField;

        private bool product_shipment_profile_idFieldSpecified;

        private producer_codes_standardValues producer_codes_standardField;

        private bool producer_codes_standardFieldSpecified;

        /// <remarks/>
        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool idSpecified
        {
            get
            {
                return this.idFieldSpecified;
            }
            set
            {
                this.idFieldSpecified = value;
                this.RaisePropertyChanged("idSpecified");
            }
        }
        
        /// <remarks/>
        public string index
        {
            get
            {
                return this.indexField;
            }
            set
            {
                this.indexField = value;
                this.RaisePropertyChanged("index");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public string producer_code
        {
            get
            {
                return this.producer_codeField;
            }
            set
            {
                this.producer_codeField = value;
                this.RaisePropertyChanged("producer_code");
            }
        }
        
        /// <remarks/>
        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
                this.RaisePropertyChanged("code");
            }
        }
        
        /// <remarks/>
        public string taxcode
        {
            get
            {
                return this.taxcodeField;
            }
            set
            {
                this.taxcodeField = value;
                this.RaisePropertyChanged("taxcode");
            }
        }
        
        /// <remarks/>
        public int inwrapper
        {
            get
            {
                return this.inwrapperField;
            }
            set
            {
                this.inwrapperField = value;
                this.RaisePropertyChanged("inwrapper");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool inwrapperSpecified
        {
            get
            {
                return this.inwrapperFieldSpecified;
            }
            set
            {
                this.inwrapperFieldSpecified = value;
                this.RaisePropertyChanged("inwrapperSpecified");
            }
        }
        
        /// <remarks/>
        public float sellby_retail
        {
            get
            {
                return this.sellby_retailField;
            }
            set
            {
                this.sellby_retailField = value;
                this.RaisePropertyChanged("sellby_retail");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool sellby_retailSpecified
        {
            get
            {
                return this.sellby_retailFieldSpecified;
            }
            set
            {
                this.sellby_retailFieldSpecified = value;
                this.RaisePropertyChanged("sellby_retailSpecified");
            }
        }
        
        /// <remarks/>
        public float sellby_wholesale
        {
            get
            {
                return this.sellby_wholesaleField;
            }
            set
            {
                this.sellby_wholesaleField = value;
                this.RaisePropertyChanged("sellby_wholesale");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool sellby_wholesaleSpecified
        {
            get
            {
                return this.sellby_wholesaleFieldSpecified;
            }
            set
            {
                this.sellby_wholesaleFieldSpecified = value;
                this.RaisePropertyChanged("sellby_wholesaleSpecified");
            }
        }
        
        /// <remarks/>
        public int category_id
        {
            get
            {
                return this.category_idField;
            }
            set
            {
                this.category_idField = value;
                this.RaisePropertyChanged("category_id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool category_idSpecified
        {
            get
            {
                return this.category_idFieldSpecified;
            }
            set
            {
                this.category_idFieldSpecified = value;
                this.RaisePropertyChanged("category_idSpecified");
            }
        }
        
        /// <remarks/>
        public string category_name
        {
            get
            {
                return this.category_nameField;
            }
            set
            {
                this.category_nameField = value;
                this.RaisePropertyChanged("category_name");
            }
        }
        
        /// <remarks/>
        public int producer_id
        {
            get
            {
                return this.producer_idField;
            }
            set
            {
                this.producer_idField = value;
                this.RaisePropertyChanged("producer_id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool producer_idSpecified
        {
            get
            {
                return this.producer_idFieldSpecified;
            }
            set
            {
                this.producer_idFieldSpecified = value;
                this.RaisePropertyChanged("producer_idSpecified");
            }
        }
        
        /// <remarks/>
        public string producer_name
        {
            get
            {
                return this.producer_nameField;
            }
            set
            {
                this.producer_nameField = value;
                this.RaisePropertyChanged("producer_name");
            }
        }
        
        /// <remarks/>
        public int unit_id
        {
            get
            {
                return this.unit_idField;
            }
            set
            {
                this.unit_idField = value;
                this.RaisePropertyChanged("unit_id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool unit_idSpecified
        {
            get
            {
                return this.unit_idFieldSpecified;
            }
            set
            {
                this.unit_idFieldSpecified = value;
                this.RaisePropertyChanged("unit_idSpecified");
            }
        }
        
        /// <remarks/>
        public int series_id
        {
            get
            {
                return this.series_idField;
            }
            set
            {
                this.series_idField = value;
                this.RaisePropertyChanged("series_id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool series_idSpecified
        {
            get
            {
                return this.series_idFieldSpecified;
            }
            set
            {
                this.series_idFieldSpecified = value;
                this.RaisePropertyChanged("series_idSpecified");
            }
        }
        
        /// <remarks/>
        public string series_name
        {
            get
            {
                return this.series_nameField;
            }
            set
            {
                this.series_nameField = value;
                this.RaisePropertyChanged("series_name");
            }
        }
        
        /// <remarks/>
        public int size_group_id
        {
            get
            {
                return this.size_group_idField;
            }
            set
            {
                this.size_group_idField = value;
                this.RaisePropertyChanged("size_group_id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool size_group_idSpecified
        {
            get
            {
                return this.size_group_idFieldSpecified;
            }
            set
            {
                this.size_group_idFieldSpecified = value;
                this.RaisePropertyChanged("size_group_idSpecified");
            }
        }
        
        /// <remarks/>
        public string price_change_mode
        {
            get
            {
                return this.price_change_modeField;
            }
            set
            {
                this.price_change_modeField = value;
                this.RaisePropertyChanged("price_change_mode");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float retail_price_net
        {
            get
            {
                return this.retail_price_netField;
            }
            set
            {
                this.retail_price_netField = value;
                this.RaisePropertyChanged("retail_price_net");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool retail_price_netSpecified
        {
            get
            {
                return this.retail_price_netFieldSpecified;
            }
            set
            {
                this.retail_price_netFieldSpecified = value;
                this.RaisePropertyChanged("retail_price_netSpecified");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float wholesale_price_net
        {
            get
            {
                return this.wholesale_price_netField;
            }
            set
            {
                this.wholesale_price_netField = value;
                this.RaisePropertyChanged("wholesale_price_net");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_price_netSpecified
        {
            get
            {
                return this.wholesale_price_netFieldSpecified;
            }
            set
            {
                this.wholesale_price_netFieldSpecified = value;
                this.RaisePropertyChanged("wholesale_price_netSpecified");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float minimal_price_net
        {
            get
            {
                return this.minimal_price_netField;
            }
            set
            {
                this.minimal_price_netField = value;
                this.RaisePropertyChanged("minimal_price_net");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool minimal_price_netSpecified
        {
            get
            {
                return this.minimal_price_netFieldSpecified;
            }
            set
            {
                this.minimal_price_netFieldSpecified = value;
                this.RaisePropertyChanged("minimal_price_netSpecified");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float pos_price_net
        {
            get
            {
                return this.pos_price_netField;
            }
            set
            {
                this.pos_price_netField = value;
                this.RaisePropertyChanged("pos_price_net");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool pos_price_netSpecified
        {
            get
            {
                return this.pos_price_netFieldSpecified;
            }
            set
            {
                this.pos_price_netFieldSpecified = value;
                this.RaisePropertyChanged("pos_price_netSpecified");
            }
        }
        
        /// <remarks/>
        public float price_srp
        {
            get
            {
                return this.price_srpField;
            }
            set
            {
                this.price_srpField = value;
                this.RaisePropertyChanged("price_srp");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_srpSpecified
        {
            get
            {
                return this.price_srpFieldSpecified;
            }
            set
            {
                this.price_srpFieldSpecified = value;
                this.RaisePropertyChanged("price_srpSpecified");
            }
        }
        
        /// <remarks/>
        public float price_srp_net
        {
            get
            {
                return this.price_srp_netField;
            }
            set
            {
                this.price_srp_netField = value;
                this.RaisePropertyChanged("price_srp_net");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_srp_netSpecified
        {
            get
            {
                return this.price_srp_netFieldSpecified;
            }
            set
            {
                this.price_srp_netFieldSpecified = value;
                this.RaisePropertyChanged("price_srp_netSpecified");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float strikethrough_retail_price_net
        {
            get
            {
                return this.strikethrough_retail_price_netField;
            }
            set
            {
                this.strikethrough_retail_price_netField = value;
                this.RaisePropertyChanged("strikethrough_retail_price_net");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool strikethrough_retail_price_netSpecified
        {
            get
            {
                return this.strikethrough_retail_price_netFieldSpecified;
            }
            set
            {
                this.strikethrough_retail_price_netFieldSpecified = value;
                this.RaisePropertyChanged("strikethrough_retail_price_netSpecified");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        public float strikethrough_wholesale_price_net
        {
            get
            {
                return this.strikethrough_wholesale_price_netField;
            }
            set
            {
                this.strikethrough_wholesale_price_netField = value;
                this.RaisePropertyChanged("strikethrough_wholesale_price_net");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool strikethrough_wholesale_price_netSpecified
        {
            get
            {
                return this.strikethrough_wholesale_price_netFieldSpecified;
            }
            set
            {
                this.strikethrough_wholesale_price_netFieldSpecified = value;
                this.RaisePropertyChanged("strikethrough_wholesale_price_netSpecified");
            }
        }
        
        /// <remarks/>
        public float vat
        {
            get
            {
                return this.vatField;
            }
            set
            {
                this.vatField = value;
                this.RaisePropertyChanged("vat");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool vatSpecified
        {
            get
            {
                return this.vatFieldSpecified;
            }
            set
            {
                this.vatFieldSpecified = value;
                this.RaisePropertyChanged("vatSpecified");
            }
        }
        
        /// <remarks/>
        public string vat_free
        {
            get
            {
                return this.vat_freeField;
            }
            set
            {
                this.vat_freeField = value;
                this.RaisePropertyChanged("vat_free");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public priceComparerPriceType[] price_comparers_prices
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
        
        /// <remarks/>
        public string enable_in_pos
        {
            get
            {
                return this.enable_in_posField;
            }
            set
            {
                this.enable_in_posField = value;
                this.RaisePropertyChanged("enable_in_pos");
            }
        }
        
        /// <remarks/>
        public float advance
        {
            get
            {
                return this.advanceField;
            }
            set
            {
                this.advanceField = value;
                this.RaisePropertyChanged("advance");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool advanceSpecified
        {
            get
            {
                return this.advanceFieldSpecified;
            }
            set
            {
                this.advanceFieldSpecified = value;
                this.RaisePropertyChanged("advanceSpecified");
            }
        }
        
        /// <remarks/>
        public string note
        {
            get
            {
                return this.noteField;
            }
            set
            {
                this.noteField = value;
                this.RaisePropertyChanged("note");
            }
        }
        
        /// <remarks/>
        public hotspotsZonesType hotspots_zones
        {
            get
            {
                return this.hotspots_zonesField;
            }
            set
            {
                this.hotspots_zonesField = value;
                this.RaisePropertyChanged("hotspots_zones");
            }
        }
        
        /// <remarks/>
        public float profit_points
        {
            get
            {
                return this.profit_pointsField;
            }
            set
            {
                this.profit_pointsField = value;
                this.RaisePropertyChanged("profit_points");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool profit_pointsSpecified
        {
            get
            {
                return this.profit_pointsFieldSpecified;
            }
            set
            {
                this.profit_pointsFieldSpecified = value;
                this.RaisePropertyChanged("profit_pointsSpecified");
            }
        }
        
        /// <remarks/>
        public pointsType points
        {
            get
            {
                return this.pointsField;
            }
            set
            {
                this.pointsField = value;
                this.RaisePropertyChanged("points");
            }
        }
        
        /// <remarks/>
        public loyaltyPointsType[] loyaltyPoints
        {
            get
            {
                return this.loyaltyPointsField;
            }
            set
            {
                this.loyaltyPointsField = value;
                this.RaisePropertyChanged("loyaltyPoints");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        public string visible
        {
            get
            {
                return this.visibleField;
            }
            set
            {
                this.visibleField = value;
                this.RaisePropertyChanged("visible");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public int shops_mask
        {
            get
            {
                return this.shops_maskField;
            }
            set
            {
                this.shops_maskField = value;
                this.RaisePropertyChanged("shops_mask");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool shops_maskSpecified
        {
            get
            {
                return this.shops_maskFieldSpecified;
            }
            set
            {
                this.shops_maskFieldSpecified = value;
                this.RaisePropertyChanged("shops_maskSpecified");
            }
        }
        
        /// <remarks/>
        public int complex_notes
        {
            get
            {
                return this.complex_notesField;
            }
            set
            {
                this.complex_notesField = value;
                this.RaisePropertyChanged("complex_notes");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool complex_notesSpecified
        {
            get
            {
                return this.complex_notesFieldSpecified;
            }
            set
            {
                this.complex_notesFieldSpecified = value;
                this.RaisePropertyChanged("complex_notesSpecified");
            }
        }
        
        /// <remarks/>
        public string export_to_pricecomparers
        {
            get
            {
                return this.export_to_pricecomparersField;
            }
            set
            {
                this.export_to_pricecomparersField = value;
                this.RaisePropertyChanged("export_to_pricecomparers");
            }
        }
        
        /// <remarks/>
        public string export_to_amazon_marketplace
        {
            get
            {
                return this.export_to_amazon_marketplaceField;
            }
            set
            {
                this.export_to_amazon_marketplaceField = value;
                this.RaisePropertyChanged("export_to_amazon_marketplace");
            }
        }
        
        /// <remarks/>
        public string export_to_strefa_marek_allegro
        {
            get
            {
                return this.export_to_strefa_marek_allegroField;
            }
            set
            {
                this.export_to_strefa_marek_allegroField = value;
                this.RaisePropertyChanged("export_to_strefa_marek_allegro");
            }
        }
        
        /// <remarks/>
        public int export_to_sma_preset
        {
            get
            {
                return this.export_to_sma_presetField;
            }
            set
            {
                this.export_to_sma_presetField = value;
                this.RaisePropertyChanged("export_to_sma_preset");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool export_to_sma_presetSpecified
        {
            get
            {
                return this.export_to_sma_presetFieldSpecified;
            }
            set
            {
                this.export_to_sma_presetFieldSpecified = value;
                this.RaisePropertyChanged("export_to_sma_presetSpecified");
            }
        }
        
        /// <remarks/>
        public int available_profile
        {
            get
            {
                return this.available_profileField;
            }
            set
            {
                this.available_profileField = value;
                this.RaisePropertyChanged("available_profile");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool available_profileSpecified
        {
            get
            {
                return this.available_profileFieldSpecified;
            }
            set
            {
                this.available_profileFieldSpecified = value;
                this.RaisePropertyChanged("available_profileSpecified");
            }
        }
        
        /// <remarks/>
        public int rebate
        {
            get
            {
                return this.rebateField;
            }
            set
            {
                this.rebateField = value;
                this.RaisePropertyChanged("rebate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool rebateSpecified
        {
            get
            {
                return this.rebateFieldSpecified;
            }
            set
            {
                this.rebateFieldSpecified = value;
                this.RaisePropertyChanged("rebateSpecified");
            }
        }
        
        /// <remarks/>
        public int warranty
        {
            get
            {
                return this.warrantyField;
            }
            set
            {
                this.warrantyField = value;
                this.RaisePropertyChanged("warranty");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool warrantySpecified
        {
            get
            {
                return this.warrantyFieldSpecified;
            }
            set
            {
                this.warrantyFieldSpecified = value;
                this.RaisePropertyChanged("warrantySpecified");
            }
        }
        
        /// <remarks/>
        public int sizeschart
        {
            get
            {
                return this.sizeschartField;
            }
            set
            {
                this.sizeschartField = value;
                this.RaisePropertyChanged("sizeschart");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool sizeschartSpecified
        {
            get
            {
                return this.sizeschartFieldSpecified;
            }
            set
            {
                this.sizeschartFieldSpecified = value;
                this.RaisePropertyChanged("sizeschartSpecified");
            }
        }
        
        /// <remarks/>
        public string sizeschart_name
        {
            get
            {
                return this.sizeschart_nameField;
            }
            set
            {
                this.sizeschart_nameField = value;
                this.RaisePropertyChanged("sizeschart_name");
            }
        }
        
        /// <remarks/>
        public int priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                this.priorityField = value;
                this.RaisePropertyChanged("priority");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool prioritySpecified
        {
            get
            {
                return this.priorityFieldSpecified;
            }
            set
            {
                this.priorityFieldSpecified = value;
                this.RaisePropertyChanged("prioritySpecified");
            }
        }
        
        /// <remarks/>
        public priorityInMenuNode[] priority_in_menu_nodes
        {
            get
            {
                return this.priority_in_menu_nodesField;
            }
            set
            {
                this.priority_in_menu_nodesField = value;
                this.RaisePropertyChanged("priority_in_menu_nodes");
            }
        }
        
        /// <remarks/>
        public string icon
        {
            get
            {
                return this.iconField;
            }
            set
            {
                this.iconField = value;
                this.RaisePropertyChanged("icon");
            }
        }
        
        /// <remarks/>
        public string auction_icon
        {
            get
            {
                return this.auction_iconField;
            }
            set
            {
                this.auction_iconField = value;
                this.RaisePropertyChanged("auction_icon");
            }
        }
        
        /// <remarks/>
        public string group_icon
        {
            get
            {
                return this.group_iconField;
            }
            set
            {
                this.group_iconField = value;
                this.RaisePropertyChanged("group_icon");
            }
        }
        
        /// <remarks/>
        public string[] pictures
        {
            get
            {
                return this.picturesField;
            }
            set
            {
                this.picturesField = value;
                this.RaisePropertyChanged("pictures");
            }
        }
        
        /// <remarks/>
        public pictureReplaceType[] pictures_replace
        {
            get
            {
                return this.pictures_replaceField;
            }
            set
            {
                this.pictures_replaceField = value;
                this.RaisePropertyChanged("pictures_replace");
            }
        }
        
        /// <remarks/>
        public pddType promotion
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
        
        /// <remarks/>
        public pddType discount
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
        
        /// <remarks/>
        public pddType distinguished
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
        
        /// <remarks/>
        public pddType special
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
        
        /// <remarks/>
        public traitType[] traits
        {
            get
            {
                return this.traitsField;
            }
            set
            {
                this.traitsField = value;
                this.RaisePropertyChanged("traits");
            }
        }
        
        /// <remarks/>
        public associatedProductType[] associated_products
        {
            get
            {
                return this.associated_productsField;
            }
            set
            {
                this.associated_productsField = value;
                this.RaisePropertyChanged("associated_products");
            }
        }
        
        /// <remarks/>
        public sizeType[] sizes
        {
            get
            {
                return this.sizesField;
            }
            set
            {
                this.sizesField = value;
                this.RaisePropertyChanged("sizes");
            }
        }
        
        /// <remarks/>
        public attachmentType[] attachments
        {
            get
            {
                return this.attachmentsField;
            }
            set
            {
                this.attachmentsField = value;
                this.RaisePropertyChanged("attachments");
            }
        }
        
        /// <remarks/>
        public attachmentLangIdType[] remove_attachments
        {
            get
            {
                return this.remove_attachmentsField;
            }
            set
            {
                this.remove_attachmentsField = value;
                this.RaisePropertyChanged("remove_attachments");
            }
        }
        
        /// <remarks/>
        public bool remove_virtual_attachments
        {
            get
            {
                return this.remove_virtual_attachmentsField;
            }
            set
            {
                this.remove_virtual_attachmentsField = value;
                this.RaisePropertyChanged("remove_virtual_attachments");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool remove_virtual_attachmentsSpecified
        {
            get
            {
                return this.remove_virtual_attachmentsFieldSpecified;
            }
            set
            {
                this.remove_virtual_attachmentsFieldSpecified = value;
                this.RaisePropertyChanged("remove_virtual_attachmentsSpecified");
            }
        }
        
        /// <remarks/>
        public virtual_attachmentType[] virtual_attachments
        {
            get
            {
                return this.virtual_attachmentsField;
            }
            set
            {
                this.virtual_attachmentsField = value;
                this.RaisePropertyChanged("virtual_attachments");
            }
        }
        
        /// <remarks/>
        public attachment_operationValues attachment_operation
        {
            get
            {
                return this.attachment_operationField;
            }
            set
            {
                this.attachment_operationField = value;
                this.RaisePropertyChanged("attachment_operation");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool attachment_operationSpecified
        {
            get
            {
                return this.attachment_operationFieldSpecified;
            }
            set
            {
                this.attachment_operationFieldSpecified = value;
                this.RaisePropertyChanged("attachment_operationSpecified");
            }
        }
        
        /// <remarks/>
        public shopType[] shops
        {
            get
            {
                return this.shopsField;
            }
            set
            {
                this.shopsField = value;
                this.RaisePropertyChanged("shops");
            }
        }
        
        /// <remarks/>
        public product_sizecodeType product_sizecode_data
        {
            get
            {
                return this.product_sizecode_dataField;
            }
            set
            {
                this.product_sizecode_dataField = value;
                this.RaisePropertyChanged("product_sizecode_data");
            }
        }
        
        /// <remarks/>
        public ndlType name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        /// <remarks/>
        public ndlType auction_name
        {
            get
            {
                return this.auction_nameField;
            }
            set
            {
                this.auction_nameField = value;
                this.RaisePropertyChanged("auction_name");
            }
        }
        
        /// <remarks/>
        public ndlType pricecomparer_name
        {
            get
            {
                return this.pricecomparer_nameField;
            }
            set
            {
                this.pricecomparer_nameField = value;
                this.RaisePropertyChanged("pricecomparer_name");
            }
        }
        
        /// <remarks/>
        public ndlType description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        /// <remarks/>
        public ndlType long_description
        {
            get
            {
                return this.long_descriptionField;
            }
            set
            {
                this.long_descriptionField = value;
                this.RaisePropertyChanged("long_description");
            }
        }
        
        /// <remarks/>
        public ndlType auction_long_description
        {
            get
            {
                return this.auction_long_descriptionField;
            }
            set
            {
                this.auction_long_descriptionField = value;
                this.RaisePropertyChanged("auction_long_description");
            }
        }
        
        /// <remarks/>
        public ndlType meta_title
        {
            get
            {
                return this.meta_titleField;
            }
            set
            {
                this.meta_titleField = value;
                this.RaisePropertyChanged("meta_title");
            }
        }
        
        /// <remarks/>
        public ndlType meta_description
        {
            get
            {
                return this.meta_descriptionField;
            }
            set
            {
                this.meta_descriptionField = value;
                this.RaisePropertyChanged("meta_description");
            }
        }
        
        /// <remarks/>
        public ndlType meta_keywords
        {
            get
            {
                return this.meta_keywordsField;
            }
            set
            {
                this.meta_keywordsField = value;
                this.RaisePropertyChanged("meta_keywords");
            }
        }
        
        /// <remarks/>
        public versionDataType version_data
        {
            get
            {
                return this.version_dataField;
            }
            set
            {
                this.version_dataField = value;
                this.RaisePropertyChanged("version_data");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public currencyShopType[] currency_shop
        {
            get
            {
                return this.currency_shopField;
            }
            set
            {
                this.currency_shopField = value;
                this.RaisePropertyChanged("currency_shop");
            }
        }
        
        /// <remarks/>
        public int deliverer
        {
            get
            {
                return this.delivererField;
            }
            set
            {
                this.delivererField = value;
                this.RaisePropertyChanged("deliverer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool delivererSpecified
        {
            get
            {
                return this.delivererFieldSpecified;
            }
            set
            {
                this.delivererFieldSpecified = value;
                this.RaisePropertyChanged("delivererSpecified");
            }
        }
        
        /// <remarks/>
        public traits_change_modeType traits_change_mode
        {
            get
            {
                return this.traits_change_modeField;
            }
            set
            {
                this.traits_change_modeField = value;
                this.RaisePropertyChanged("traits_change_mode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool traits_change_modeSpecified
        {
            get
            {
                return this.traits_change_modeFieldSpecified;
            }
            set
            {
                this.traits_change_modeFieldSpecified = value;
                this.RaisePropertyChanged("traits_change_modeSpecified");
            }
        }
        
        /// <remarks/>
        public deliveryTimeType delivery_time
        {
            get
            {
                return this.delivery_timeField;
            }
            set
            {
                this.delivery_timeField = value;
                this.RaisePropertyChanged("delivery_time");
            }
        }
        
        /// <remarks/>
        public parameterType[] parameters
        {
            get
            {
                return this.parametersField;
            }
            set
            {
                this.parametersField = value;
                this.RaisePropertyChanged("parameters");
            }
        }
        
        /// <remarks/>
        public bool clear_parameters
        {
            get
            {
                return this.clear_parametersField;
            }
            set
            {
                this.clear_parametersField = value;
                this.RaisePropertyChanged("clear_parameters");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool clear_parametersSpecified
        {
            get
            {
                return this.clear_parametersFieldSpecified;
            }
            set
            {
                this.clear_parametersFieldSpecified = value;
                this.RaisePropertyChanged("clear_parametersSpecified");
            }
        }
        
        /// <remarks/>
        public changeParameterType[] change_parameters_distinction
        {
            get
            {
                return this.change_parameters_distinctionField;
            }
            set
            {
                this.change_parameters_distinctionField = value;
                this.RaisePropertyChanged("change_parameters_distinction");
            }
        }
        
        /// <remarks/>
        public vatChangeType vat_change_mode
        {
            get
            {
                return this.vat_change_modeField;
            }
            set
            {
                this.vat_change_modeField = value;
                this.RaisePropertyChanged("vat_change_mode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool vat_change_modeSpecified
        {
            get
            {
                return this.vat_change_modeFieldSpecified;
            }
            set
            {
                this.vat_change_modeFieldSpecified = value;
                this.RaisePropertyChanged("vat_change_modeSpecified");
            }
        }
        
        /// <remarks/>
        public menuitemType[] menu_items
        {
            get
            {
                return this.menu_itemsField;
            }
            set
            {
                this.menu_itemsField = value;
                this.RaisePropertyChanged("menu_items");
            }
        }
        
        /// <remarks/>
        public menuclearType menu_clear
        {
            get
            {
                return this.menu_clearField;
            }
            set
            {
                this.menu_clearField = value;
                this.RaisePropertyChanged("menu_clear");
            }
        }
        
        /// <remarks/>
        public string sum_in_basket
        {
            get
            {
                return this.sum_in_basketField;
            }
            set
            {
                this.sum_in_basketField = value;
                this.RaisePropertyChanged("sum_in_basket");
            }
        }
        
        /// <remarks/>
        public shops_prices_configValues shops_prices_config
        {
            get
            {
                return this.shops_prices_configField;
            }
            set
            {
                this.shops_prices_configField = value;
                this.RaisePropertyChanged("shops_prices_config");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool shops_prices_configSpecified
        {
            get
            {
                return this.shops_prices_configFieldSpecified;
            }
            set
            {
                this.shops_prices_configFieldSpecified = value;
                this.RaisePropertyChanged("shops_prices_configSpecified");
            }
        }
        
        /// <remarks/>
        public pos_prices_configValues pos_prices_config
        {
            get
            {
                return this.pos_prices_configField;
            }
            set
            {
                this.pos_prices_configField = value;
                this.RaisePropertyChanged("pos_prices_config");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool pos_prices_configSpecified
        {
            get
            {
                return this.pos_prices_configFieldSpecified;
            }
            set
            {
                this.pos_prices_configFieldSpecified = value;
                this.RaisePropertyChanged("pos_prices_configSpecified");
            }
        }
        
        /// <remarks/>
        public product_typeValues product_type
        {
            get
            {
                return this.product_typeField;
            }
            set
            {
                this.product_typeField = value;
                this.RaisePropertyChanged("product_type");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool product_typeSpecified
        {
            get
            {
                return this.product_typeFieldSpecified;
            }
            set
            {
                this.product_typeFieldSpecified = value;
                this.RaisePropertyChanged("product_typeSpecified");
            }
        }
        
        /// <remarks/>
        public priceRoundModeType price_round_mode
        {
            get
            {
                return this.price_round_modeField;
            }
            set
            {
                this.price_round_modeField = value;
                this.RaisePropertyChanged("price_round_mode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_round_modeSpecified
        {
            get
            {
                return this.price_round_modeFieldSpecified;
            }
            set
            {
                this.price_round_modeFieldSpecified = value;
                this.RaisePropertyChanged("price_round_modeSpecified");
            }
        }
        
        /// <remarks/>
        public stockTypeQuantityMode availability_management_type
        {
            get
            {
                return this.availability_management_typeField;
            }
            set
            {
                this.availability_management_typeField = value;
                this.RaisePropertyChanged("availability_management_type");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool availability_management_typeSpecified
        {
            get
            {
                return this.availability_management_typeFieldSpecified;
            }
            set
            {
                this.availability_management_typeFieldSpecified = value;
                this.RaisePropertyChanged("availability_management_typeSpecified");
            }
        }
        
        /// <remarks/>
        public string[] remove_product_sizes
        {
            get
            {
                return this.remove_product_sizesField;
            }
            set
            {
                this.remove_product_sizesField = value;
                this.RaisePropertyChanged("remove_product_sizes");
            }
        }
        
        /// <remarks/>
        public bool remove_all_unused_product_sizes
        {
            get
            {
                return this.remove_all_unused_product_sizesField;
            }
            set
            {
                this.remove_all_unused_product_sizesField = value;
                this.RaisePropertyChanged("remove_all_unused_product_sizes");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool remove_all_unused_product_sizesSpecified
        {
            get
            {
                return this.remove_all_unused_product_sizesFieldSpecified;
            }
            set
            {
                this.remove_all_unused_product_sizesFieldSpecified = value;
                this.RaisePropertyChanged("remove_all_unused_product_sizesSpecified");
            }
        }
        
        /// <remarks/>
        public int product_shipment_profile_id
        {
            get
            {
                return this.product_shipment_profile_idField;
            }
            set
            {
                this.product_shipment_profile_idField = value;
                this.RaisePropertyChanged("product_shipment_profile_id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool product_shipment_profile_idSpecified
        {
            get
            {
                return this.product_shipment_profile_idFieldSpecified;
            }
            set
            {
                this.product_shipment_profile_idFieldSpecified = value;
                this.RaisePropertyChanged("product_shipment_profile_idSpecified");
            }
        }
        
        /// <remarks/>
        public producer_codes_standardValues producer_codes_standard
        {
            get
            {
                return this.producer_codes_standardField;
            }
            set
            {
                this.producer_codes_standardField = value;
                this.RaisePropertyChanged("producer_codes_standard");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool producer_codes_standardSpecified
        {
            get
            {
                return this.producer_codes_standardFieldSpecified;
            }
            set
            {
                this.producer_codes_standardFieldSpecified = value;
                this.RaisePropertyChanged("producer_codes_standardSpecified");
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
