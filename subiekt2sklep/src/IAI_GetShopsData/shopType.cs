namespace subiekt2sklep.IAI_GetShopsData {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getShopsData")]
    public class shopType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int shop_idField;
        
        private bool shop_idFieldSpecified;
        
        private string shop_nameField;
        
        private string shop_lang_id_defaultField;
        
        private bool shop_loyalty_activeField;
        
        private bool shop_loyalty_activeFieldSpecified;
        
        private shopPriceComparerType[] active_price_comparersField;
        
        private string default_icon_urlField;
        
        private branchDocumentDataType branch_document_dataField;
        
        private string[] active_client_order_edit_statusField;
        
        private string currency_idField;
        
        private clientEditRequireFields client_edit_require_fieldsField;
        
        private string product_free_invoicesField;
        
        private vouchersType vouchersField;
        
        private giftCardsType giftCardsField;
        
        /// <remarks/>
        public int shop_id {
            get {
                return this.shop_idField;
            }
            set {
                this.shop_idField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(371107984 ^ 371178926));
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool shop_idSpecified {
            get {
                return this.shop_idFieldSpecified;
            }
            set {
                this.shop_idFieldSpecified = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-2009563713 ^ -2009503505));
            }
        }
        
        /// <remarks/>
        public string shop_name {
            get {
                return this.shop_nameField;
            }
            set {
                this.shop_nameField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-270990801 >> 4 ^ -16976630));
            }
        }
        
        /// <remarks/>
        public string shop_lang_id_default {
            get {
                return this.shop_lang_id_defaultField;
            }
            set {
                this.shop_lang_id_defaultField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(unchecked(855535785 + -1107508994) ^ -252029799));
            }
        }
        
        /// <remarks/>
        public bool shop_loyalty_active {
            get {
                return this.shop_loyalty_activeField;
            }
            set {
                this.shop_loyalty_activeField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-1008662170 ^ -1008702452));
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool shop_loyalty_activeSpecified {
            get {
                return this.shop_loyalty_activeFieldSpecified;
            }
            set {
                this.shop_loyalty_activeFieldSpecified = value;
                this.RaisePropertyChanged(StringDecoder.Decode(~-1558996252 ^ 1559036047));
            }
        }
        
        /// <remarks/>
        public shopPriceComparerType[] active_price_comparers {
            get {
                return this.active_price_comparersField;
            }
            set {
                this.active_price_comparersField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(unchecked(-(-1803491861)) ^ 1803452357));
            }
        }
        
        /// <remarks/>
        public string default_icon_url {
            get {
                return this.default_icon_urlField;
            }
            set {
                this.default_icon_urlField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(unchecked(-807815001 - -2023761663) ^ 1215871398));
            }
        }
        
        /// <remarks/>
        public branchDocumentDataType branch_document_data {
            get {
                return this.branch_document_dataField;
            }
            set {
                this.branch_document_dataField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-1830681483 ^ -1830591919));
            }
        }
        
        /// <remarks/>
        public string[] active_client_order_edit_status {
            get {
                return this.active_client_order_edit_statusField;
            }
            set {
                this.active_client_order_edit_statusField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(216684636 ^ 216743436));
            }
        }
        
        /// <remarks/>
        public string currency_id {
            get {
                return this.currency_idField;
            }
            set {
                this.currency_idField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-1008662170 ^ -1008702660));
            }
        }
        
        /// <remarks/>
        public clientEditRequireFields client_edit_require_fields {
            get {
                return this.client_edit_require_fieldsField;
            }
            set {
                this.client_edit_require_fieldsField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-84496049 ^ -84420643));
            }
        }
        
        /// <remarks/>
        public string product_free_invoices {
            get {
                return this.product_free_invoicesField;
            }
            set {
                this.product_free_invoicesField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(2030507795 ^ 2030465497));
            }
        }
        
        /// <remarks/>
        public vouchersType vouchers {
            get {
                return this.vouchersField;
            }
            set {
                this.vouchersField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(~987773777 ^ -987848106));
            }
        }
        
        /// <remarks/>
        public giftCardsType giftCards {
            get {
                return this.giftCardsField;
            }
            set {
                this.giftCardsField = value;
                this.RaisePropertyChanged(StringDecoder.Decode(-901068634 ^ -901009494));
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
