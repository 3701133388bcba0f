#pragma warning disable 1591

namespace subiekt2sklep.IAI_GetProducts {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    public class productType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string codeField;
        
        private string deletedField;
        
        private string noteField;
        
        private string taxcodeField;
        
        private int producer_idField;
        
        private bool producer_idFieldSpecified;
        
        private string producer_nameField;
        
        private int category_idField;
        
        private bool category_idFieldSpecified;
        
        private string category_nameField;
        
        private string currencyField;
        
        private currencyShopType[] currency_shopField;
        
        private string bestsellerField;
        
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
        
        private float last_purchase_priceField;
        
        private bool last_purchase_priceFieldSpecified;
        
        private float purchase_price_net_averageField;
        
        private bool purchase_price_net_averageFieldSpecified;
        
        private float purchase_price_net_lastField;
        
        private bool purchase_price_net_lastFieldSpecified;
        
        private float purchase_price_gross_averageField;
        
        private bool purchase_price_gross_averageFieldSpecified;
        
        private float purchase_price_gross_lastField;
        
        private bool purchase_price_gross_lastFieldSpecified;
        
        private float vatField;
        
        private bool vatFieldSpecified;
        
        private string vat_freeField;
        
        private auctionPriceType[] auction_pricesField;
        
        private priceComparerType[] price_comparers_pricesField;
        
        private int rebateField;
        
        private bool rebateFieldSpecified;
        
        private string new_productField;
        
        private hotspotsZonesType[] hotspots_zonesField;
        
        private float profit_pointsField;
        
        private bool profit_pointsFieldSpecified;
        
        private pointsType[] pointsField;
        
        private int weightField;
        
        private bool weightFieldSpecified;
        
        private string export_to_pricecomparersField;
        
        private string export_to_amazon_marketplaceField;
        
        private string enable_in_posField;
        
        private int complex_notesField;
        
        private bool complex_notesFieldSpecified;
        
        private int available_profileField;
        
        private bool available_profileFieldSpecified;
        
        private string available_profile_nameField;
        
        private string visibleField;
        
        private string persistentField;
        
        private int priorityField;
        
        private bool priorityFieldSpecified;
        
        private int shops_maskField;
        
        private bool shops_maskFieldSpecified;
        
        private iconType iconField;
        
        private pictureType[] picturesField;
        
        private seriesType seriesField;
        
        private unitType unitField;
        
        private int inwrapperField;
        
        private bool inwrapperFieldSpecified;
        
        private float sellby_retailField;
        
        private bool sellby_retailFieldSpecified;
        
        private float sellby_wholesaleField;
        
        private bool sellby_wholesaleFieldSpecified;
        
        private int size_group_idField;
        
        private bool size_group_idFieldSpecified;
        
        private string adding_timeField;
        
        private string modification_timeField;
        
        private string price_changed_timeField;
        
        private string quantity_changed_timeField;
        
        private warrantyType warrantyField;
        
        private versionType version_dataField;
        
        private int[] products_associatedField;
        
        private advanceType advanceField;
        
        private shopType[] shopsField;
        
        private langDataType[] lang_dataField;
        
        private pldType promotionField;
        
        private pldType discountField;
        
        private pldType distinguishedField;
        
        private pldType specialField;
        
        private traitType[] traitsField;
        
        private quantitiesType quantitiesField;
        
        private size_attributesType[] sizes_attributesField;
        
        private shop_attributesType[] shops_attributesField;
        
        private int delivererField;
        
        private bool delivererFieldSpecified;
        
        private string deliverer_nameField;
        
        private sizesType[] sizesField;
        
        private int sizeschart_idField;
        
        private bool sizeschart_idFieldSpecified;
        
        private string sizeschart_nameField;
        
        private int pictures_countField;
        
        private bool pictures_countFieldSpecified;
        
        private string availability_management_typeField;
        
        private string sum_in_basketField;
        
        private menuItemType[] menuField;
        
        private string product_typeField;
        
        private bundleType[] bundleField;
        
        private string serialnumbersField;
        
        private parameterType[] parametersField;
        
        private string producer_codes_standardField;

        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(324170146 ^ 324232668));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1497657066 << 5 ^ -680326050));
            }
        }
        
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446799196));
            }
        }
        
        public string deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1713997955 ^ 1713959969));
            }
        }
        
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(47084210 ^ 47140124));
            }
        }
        
        public string taxcode {
            get {
                return this.taxcodeField;
            }
            set {
                this.taxcodeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1461349054)) ^ 1461409504));
            }
        }
        
        public int producer_id {
            get {
                return this.producer_idField;
            }
            set {
                this.producer_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(199059569 << 1 ^ 398191960));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool producer_idSpecified {
            get {
                return this.producer_idFieldSpecified;
            }
            set {
                this.producer_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1678270698 >> 5 ^ 52526803));
            }
        }
        
        public string producer_name {
            get {
                return this.producer_nameField;
            }
            set {
                this.producer_nameField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2033471087 ^ 2033545327));
            }
        }
        
        public int category_id {
            get {
                return this.category_idField;
            }
            set {
                this.category_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1872441018 ^ 1872368620));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool category_idSpecified {
            get {
                return this.category_idFieldSpecified;
            }
            set {
                this.category_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1696788732 ^ -1696845197));
            }
        }
        
        public string category_name {
            get {
                return this.category_nameField;
            }
            set {
                this.category_nameField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~958252065 ^ -958200254));
            }
        }
        
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-157748136 << 3 ^ -1262044988));
            }
        }
        
        public currencyShopType[] currency_shop {
            get {
                return this.currency_shopField;
            }
            set {
                this.currency_shopField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-3362705 ^ -3279343));
            }
        }
        
        public string bestseller {
            get {
                return this.bestsellerField;
            }
            set {
                this.bestsellerField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1028414572 >> 1 ^ -514282114));
            }
        }
        
        public float retail_price {
            get {
                return this.retail_priceField;
            }
            set {
                this.retail_priceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1007504707 ^ 1007446101));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool retail_priceSpecified {
            get {
                return this.retail_priceFieldSpecified;
            }
            set {
                this.retail_priceFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(786017094 + 1356311119) ^ 2142269607));
            }
        }
        
        public float wholesale_price {
            get {
                return this.wholesale_priceField;
            }
            set {
                this.wholesale_priceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1031883389));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesale_priceSpecified {
            get {
                return this.wholesale_priceFieldSpecified;
            }
            set {
                this.wholesale_priceFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(494219764 + 174255927) ^ 668534007));
            }
        }
        
        public float minimal_price {
            get {
                return this.minimal_priceField;
            }
            set {
                this.minimal_priceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755146948));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool minimal_priceSpecified {
            get {
                return this.minimal_priceFieldSpecified;
            }
            set {
                this.minimal_priceFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2022283329 ^ 2022227669));
            }
        }
        
        public float pos_price {
            get {
                return this.pos_priceField;
            }
            set {
                this.pos_priceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(328089985 ^ 328165027));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool pos_priceSpecified {
            get {
                return this.pos_priceFieldSpecified;
            }
            set {
                this.pos_priceFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-267271448)) ^ 267328032));
            }
        }
        
        public float strikethrough_retail_price {
            get {
                return this.strikethrough_retail_priceField;
            }
            set {
                this.strikethrough_retail_priceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1459295532 ^ 1459238792));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool strikethrough_retail_priceSpecified {
            get {
                return this.strikethrough_retail_priceFieldSpecified;
            }
            set {
                this.strikethrough_retail_priceFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-964981894 ^ -965039706));
            }
        }
        
        public float strikethrough_wholesale_price {
            get {
                return this.strikethrough_wholesale_priceField;
            }
            set {
                this.strikethrough_wholesale_priceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(199059569 << 1 ^ 398193498));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool strikethrough_wholesale_priceSpecified {
            get {
                return this.strikethrough_wholesale_priceFieldSpecified;
            }
            set {
                this.strikethrough_wholesale_priceFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-157748136 << 3 ^ -1262059210));
            }
        }
        
        public float last_purchase_price {
            get {
                return this.last_purchase_priceField;
            }
            set {
                this.last_purchase_priceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(1704445409)) ^ -1704376621));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool last_purchase_priceSpecified {
            get {
                return this.last_purchase_priceFieldSpecified;
            }
            set {
                this.last_purchase_priceFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-416782171 << 4 ^ 1921513126));
            }
        }
        
        public float purchase_price_net_average {
            get {
                return this.purchase_price_net_averageField;
            }
            set {
                this.purchase_price_net_averageField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(378753358 ^ 378678396));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool purchase_price_net_averageSpecified {
            get {
                return this.purchase_price_net_averageFieldSpecified;
            }
            set {
                this.purchase_price_net_averageFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2062675021 ^ 2062586151));
            }
        }
        
        public float purchase_price_net_last {
            get {
                return this.purchase_price_net_lastField;
            }
            set {
                this.purchase_price_net_lastField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1965716915 ^ -1965754375));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool purchase_price_net_lastSpecified {
            get {
                return this.purchase_price_net_lastFieldSpecified;
            }
            set {
                this.purchase_price_net_lastFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(855535785 + -1107508994) ^ -252031935));
            }
        }
        
        public float purchase_price_gross_average {
            get {
                return this.purchase_price_gross_averageField;
            }
            set {
                this.purchase_price_gross_averageField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1977600581 ^ -1977529456));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool purchase_price_gross_averageSpecified {
            get {
                return this.purchase_price_gross_averageFieldSpecified;
            }
            set {
                this.purchase_price_gross_averageFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-126236073 ^ 126307278));
            }
        }
        
        public float purchase_price_gross_last {
            get {
                return this.purchase_price_gross_lastField;
            }
            set {
                this.purchase_price_gross_lastField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1654867668 + -390412508) ^ -2045313308));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool purchase_price_gross_lastSpecified {
            get {
                return this.purchase_price_gross_lastFieldSpecified;
            }
            set {
                this.purchase_price_gross_lastFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1830681483 ^ -1830585697));
            }
        }
        
        public float vat {
            get {
                return this.vatField;
            }
            set {
                this.vatField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2008260996 ^ 2008194724));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool vatSpecified {
            get {
                return this.vatFieldSpecified;
            }
            set {
                this.vatFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1200021013)) ^ 1200087359));
            }
        }
        
        public string vat_free {
            get {
                return this.vat_freeField;
            }
            set {
                this.vat_freeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1906105330 ^ -1906173112));
            }
        }
        
        public auctionPriceType[] auction_prices {
            get {
                return this.auction_pricesField;
            }
            set {
                this.auction_pricesField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2062675021 ^ 2062603275));
            }
        }
        
        public priceComparerType[] price_comparers_prices {
            get {
                return this.price_comparers_pricesField;
            }
            set {
                this.price_comparers_pricesField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(296782995 - 122234325) ^ 174478578));
            }
        }
        
        public int rebate {
            get {
                return this.rebateField;
            }
            set {
                this.rebateField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2033471087 ^ 2033519649));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool rebateSpecified {
            get {
                return this.rebateFieldSpecified;
            }
            set {
                this.rebateFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(19939790 ^ 19989392));
            }
        }
        
        public string new_product {
            get {
                return this.new_productField;
            }
            set {
                this.new_productField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-995487063 ^ -995398245));
            }
        }
        
        public hotspotsZonesType[] hotspots_zones {
            get {
                return this.hotspots_zonesField;
            }
            set {
                this.hotspots_zonesField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803429295));
            }
        }
        
        public float profit_points {
            get {
                return this.profit_pointsField;
            }
            set {
                this.profit_pointsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-551948499 + 1225660693) ^ 673789848));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool profit_pointsSpecified {
            get {
                return this.profit_pointsFieldSpecified;
            }
            set {
                this.profit_pointsFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2008260996 ^ 2008194684));
            }
        }
        
        public pointsType[] points {
            get {
                return this.pointsField;
            }
            set {
                this.pointsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1662317388 ^ -1662371930));
            }
        }
        
        public int weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1325884712 ^ -1325810116));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool weightSpecified {
            get {
                return this.weightFieldSpecified;
            }
            set {
                this.weightFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1506646014 << 6 ^ -1935989644));
            }
        }
        
        public string export_to_pricecomparers {
            get {
                return this.export_to_pricecomparersField;
            }
            set {
                this.export_to_pricecomparersField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803442883));
            }
        }
        
        public string export_to_amazon_marketplace {
            get {
                return this.export_to_amazon_marketplaceField;
            }
            set {
                this.export_to_amazon_marketplaceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -638875802));
            }
        }
        
        public string enable_in_pos {
            get {
                return this.enable_in_posField;
            }
            set {
                this.enable_in_posField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(753739237 << 3 ^ 1734873202));
            }
        }
        
        public int complex_notes {
            get {
                return this.complex_notesField;
            }
            set {
                this.complex_notesField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-270990801 >> 4 ^ -16985942));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool complex_notesSpecified {
            get {
                return this.complex_notesFieldSpecified;
            }
            set {
                this.complex_notesFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1111395264 ^ 1111477094));
            }
        }
        
        public int available_profile {
            get {
                return this.available_profileField;
            }
            set {
                this.available_profileField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446773104));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool available_profileSpecified {
            get {
                return this.available_profileFieldSpecified;
            }
            set {
                this.available_profileFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1713997955 ^ 1713949333));
            }
        }
        
        public string available_profile_name {
            get {
                return this.available_profile_nameField;
            }
            set {
                this.available_profile_nameField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(974508747 ^ 974433671));
            }
        }
        
        public string visible {
            get {
                return this.visibleField;
            }
            set {
                this.visibleField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(51277828 ^ 51331486));
            }
        }
        
        public string persistent {
            get {
                return this.persistentField;
            }
            set {
                this.persistentField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243559427));
            }
        }
        
        public int priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1028414572 >> 1 ^ -514275200));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool prioritySpecified {
            get {
                return this.priorityFieldSpecified;
            }
            set {
                this.priorityFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1404554194 + 1722664170) ^ -1167816222));
            }
        }
        
        public int shops_mask {
            get {
                return this.shops_maskField;
            }
            set {
                this.shops_maskField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1664389783 ^ -1664471761));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool shops_maskSpecified {
            get {
                return this.shops_maskFieldSpecified;
            }
            set {
                this.shops_maskFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-266244901 ^ -266326907));
            }
        }
        
        public iconType icon {
            get {
                return this.iconField;
            }
            set {
                this.iconField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2030507795 ^ 2030457949));
            }
        }
        
        public pictureType[] pictures {
            get {
                return this.picturesField;
            }
            set {
                this.picturesField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-790160264 ^ -790208522));
            }
        }
        
        public seriesType series {
            get {
                return this.seriesField;
            }
            set {
                this.seriesField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-270990801 >> 4 ^ -16978082));
            }
        }
        
        public unitType unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1575455216 ^ -1575417444));
            }
        }
        
        public int inwrapper {
            get {
                return this.inwrapperField;
            }
            set {
                this.inwrapperField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1872441018 ^ 1872368330));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool inwrapperSpecified {
            get {
                return this.inwrapperFieldSpecified;
            }
            set {
                this.inwrapperFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243558627));
            }
        }
        
        public float sellby_retail {
            get {
                return this.sellby_retailField;
            }
            set {
                this.sellby_retailField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1969079618)) ^ 1969027564));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool sellby_retailSpecified {
            get {
                return this.sellby_retailFieldSpecified;
            }
            set {
                this.sellby_retailFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1404554194 + 1722664170) ^ -1167807376));
            }
        }
        
        public float sellby_wholesale {
            get {
                return this.sellby_wholesaleField;
            }
            set {
                this.sellby_wholesaleField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(296782995 - 122234325) ^ 174479938));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool sellby_wholesaleSpecified {
            get {
                return this.sellby_wholesaleFieldSpecified;
            }
            set {
                this.sellby_wholesaleFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-979295373 ^ -979362221));
            }
        }
        
        public int size_group_id {
            get {
                return this.size_group_idField;
            }
            set {
                this.size_group_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1647623254 >> 5 ^ -51419983));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool size_group_idSpecified {
            get {
                return this.size_group_idFieldSpecified;
            }
            set {
                this.size_group_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755148920));
            }
        }
        
        public string adding_time {
            get {
                return this.adding_timeField;
            }
            set {
                this.adding_timeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(324170146 ^ 324210234));
            }
        }
        
        public string modification_time {
            get {
                return this.modification_timeField;
            }
            set {
                this.modification_timeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-995487063 ^ -995398373));
            }
        }
        
        public string price_changed_time {
            get {
                return this.price_changed_timeField;
            }
            set {
                this.price_changed_timeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1404554194 + 1722664170) ^ -1167790236));
            }
        }
        
        public string quantity_changed_time {
            get {
                return this.quantity_changed_timeField;
            }
            set {
                this.quantity_changed_timeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(47084210 ^ 47182514));
            }
        }
        
        public warrantyType warranty {
            get {
                return this.warrantyField;
            }
            set {
                this.warrantyField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1558996252 ^ 1559046043));
            }
        }
        
        public versionType version_data {
            get {
                return this.version_dataField;
            }
            set {
                this.version_dataField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803443319));
            }
        }
        
        public int[] products_associated {
            get {
                return this.products_associatedField;
            }
            set {
                this.products_associatedField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1080738299 ^ 1080771029));
            }
        }
        
        public advanceType advance {
            get {
                return this.advanceField;
            }
            set {
                this.advanceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1150225528 ^ -1150169872));
            }
        }
        
        public shopType[] shops {
            get {
                return this.shopsField;
            }
            set {
                this.shopsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1200021013)) ^ 1200069453));
            }
        }
        
        public langDataType[] lang_data {
            get {
                return this.lang_dataField;
            }
            set {
                this.lang_dataField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-265719740 ^ -265805098));
            }
        }
        
        public pldType promotion {
            get {
                return this.promotionField;
            }
            set {
                this.promotionField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-979295373 ^ -979365213));
            }
        }
        
        public pldType discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1506646014 << 6 ^ -1935986330));
            }
        }
        
        public pldType distinguished {
            get {
                return this.distinguishedField;
            }
            set {
                this.distinguishedField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2062675021 ^ 2062605751));
            }
        }
        
        public pldType special {
            get {
                return this.specialField;
            }
            set {
                this.specialField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1581932733 ^ -1581994662));
            }
        }
        
        public traitType[] traits {
            get {
                return this.traitsField;
            }
            set {
                this.traitsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1008662170 ^ -1008711008));
            }
        }
        
        public quantitiesType quantities {
            get {
                return this.quantitiesField;
            }
            set {
                this.quantitiesField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2009563713 ^ -2009465369));
            }
        }
        
        public size_attributesType[] sizes_attributes {
            get {
                return this.sizes_attributesField;
            }
            set {
                this.sizes_attributesField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(51277828 ^ 51376244));
            }
        }
        
        public shop_attributesType[] shops_attributes {
            get {
                return this.shops_attributesField;
            }
            set {
                this.shops_attributesField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803459201));
            }
        }
        
        public int deliverer {
            get {
                return this.delivererField;
            }
            set {
                this.delivererField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(941202851 ^ 941153087));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool delivererSpecified {
            get {
                return this.delivererFieldSpecified;
            }
            set {
                this.delivererFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1350030969 ^ -1349947595));
            }
        }
        
        public string deliverer_name {
            get {
                return this.deliverer_nameField;
            }
            set {
                this.deliverer_nameField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1942949699 ^ 1942917114));
            }
        }
        
        public sizesType[] sizes {
            get {
                return this.sizesField;
            }
            set {
                this.sizesField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(589082374 ^ -861085241 ^ -273588143));
            }
        }
        
        public int sizeschart_id {
            get {
                return this.sizeschart_idField;
            }
            set {
                this.sizeschart_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1614874753 ^ -161470050 ^ -1776246329));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool sizeschart_idSpecified {
            get {
                return this.sizeschart_idFieldSpecified;
            }
            set {
                this.sizeschart_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-47209503 ^ -47308009));
            }
        }
        
        public string sizeschart_name {
            get {
                return this.sizeschart_nameField;
            }
            set {
                this.sizeschart_nameField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1942949699 ^ 1942900158));
            }
        }
        
        public int pictures_count {
            get {
                return this.pictures_countField;
            }
            set {
                this.pictures_countField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1110435163 >> 1 ^ 555119499));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool pictures_countSpecified {
            get {
                return this.pictures_countFieldSpecified;
            }
            set {
                this.pictures_countFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-979295373 ^ -979328459));
            }
        }
        
        public string availability_management_type {
            get {
                return this.availability_management_typeField;
            }
            set {
                this.availability_management_typeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1328130414 ^ 1328079058));
            }
        }
        
        public string sum_in_basket {
            get {
                return this.sum_in_basketField;
            }
            set {
                this.sum_in_basketField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2062675021 ^ 2062591197));
            }
        }
        
        public menuItemType[] menu {
            get {
                return this.menuField;
            }
            set {
                this.menuField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2144075193 ^ 2143976641));
            }
        }
        
        public string product_type {
            get {
                return this.product_typeField;
            }
            set {
                this.product_typeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2036327462 >> 6 ^ 31733474));
            }
        }
        
        public bundleType[] bundle {
            get {
                return this.bundleField;
            }
            set {
                this.bundleField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1696671346 >> 6 ^ -26543390));
            }
        }
        
        public string serialnumbers {
            get {
                return this.serialnumbersField;
            }
            set {
                this.serialnumbersField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(753739237 << 3 ^ 1734913724));
            }
        }
        
        public parameterType[] parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(328089985 ^ 328140507));
            }
        }
        
        public string producer_codes_standard {
            get {
                return this.producer_codes_standardField;
            }
            set {
                this.producer_codes_standardField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446775566));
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

#pragma warning restore 1591
