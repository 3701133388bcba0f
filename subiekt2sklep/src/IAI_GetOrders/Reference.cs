namespace subiekt2sklep.IAI_GetOrders {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    public class orderCurrencyType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string currencyField;
        
        private float currency_valueField;
        
        private bool currency_valueFieldSpecified;
        
        private int currency_scaleField;
        
        private bool currency_scaleFieldSpecified;
        
        private float currency_panel_rateField;
        
        private bool currency_panel_rateFieldSpecified;
        
        private float products_costField;
        
        private bool products_costFieldSpecified;
        
        private float delivery_costField;
        
        private bool delivery_costFieldSpecified;
        
        private float payform_costField;
        
        private bool payform_costFieldSpecified;
        
        private float insurance_costField;
        
        private bool insurance_costFieldSpecified;

        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        public float currency_value {
            get {
                return this.currency_valueField;
            }
            set {
                this.currency_valueField = value;
                this.RaisePropertyChanged("currency_value");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool currency_valueSpecified {
            get {
                return this.currency_valueFieldSpecified;
            }
            set {
                this.currency_valueFieldSpecified = value;
                this.RaisePropertyChanged("currency_valueSpecified");
            }
        }
        
        public int currency_scale {
            get {
                return this.currency_scaleField;
            }
            set {
                this.currency_scaleField = value;
                this.RaisePropertyChanged("currency_scale");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool currency_scaleSpecified {
            get {
                return this.currency_scaleFieldSpecified;
            }
            set {
                this.currency_scaleFieldSpecified = value;
                this.RaisePropertyChanged("currency_scaleSpecified");
            }
        }
        
        public float currency_panel_rate {
            get {
                return this.currency_panel_rateField;
            }
            set {
                this.currency_panel_rateField = value;
                this.RaisePropertyChanged("currency_panel_rate");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool currency_panel_rateSpecified {
            get {
                return this.currency_panel_rateFieldSpecified;
            }
            set {
                this.currency_panel_rateFieldSpecified = value;
                this.RaisePropertyChanged("currency_panel_rateSpecified");
            }
        }
        
        public float products_cost {
            get {
                return this.products_costField;
            }
            set {
                this.products_costField = value;
                this.RaisePropertyChanged("products_cost");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool products_costSpecified {
            get {
                return this.products_costFieldSpecified;
            }
            set {
                this.products_costFieldSpecified = value;
                this.RaisePropertyChanged("products_costSpecified");
            }
        }
        
        public float delivery_cost {
            get {
                return this.delivery_costField;
            }
            set {
                this.delivery_costField = value;
                this.RaisePropertyChanged("delivery_cost");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool delivery_costSpecified {
            get {
                return this.delivery_costFieldSpecified;
            }
            set {
                this.delivery_costFieldSpecified = value;
                this.RaisePropertyChanged("delivery_costSpecified");
            }
        }
        
        public float payform_cost {
            get {
                return this.payform_costField;
            }
            set {
                this.payform_costField = value;
                this.RaisePropertyChanged("payform_cost");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool payform_costSpecified {
            get {
                return this.payform_costFieldSpecified;
            }
            set {
                this.payform_costFieldSpecified = value;
                this.RaisePropertyChanged("payform_costSpecified");
            }
        }
        
        public float insurance_cost {
            get {
                return this.insurance_costField;
            }
            set {
                this.insurance_costField = value;
                this.RaisePropertyChanged("insurance_cost");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool insurance_costSpecified {
            get {
                return this.insurance_costFieldSpecified;
            }
            set {
                this.insurance_costFieldSpecified = value;
                this.RaisePropertyChanged("insurance_costSpecified");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    public class paymentsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string payment_typeField;
        
        private float rebate_percentField;
        
        private bool rebate_percentFieldSpecified;
        
        private orderCurrencyType order_currencyField;
        
        private baseCurrencyType base_currencyField;
        
        private orderWorthCalculateType order_worth_calculate_typeField;
        
        private bool order_worth_calculate_typeFieldSpecified;
        
        private string order_vat_existsField;

        public string payment_type {
            get {
                return this.payment_typeField;
            }
            set {
                this.payment_typeField = value;
                this.RaisePropertyChanged("payment_type");
            }
        }
        
        public float rebate_percent {
            get {
                return this.rebate_percentField;
            }
            set {
                this.rebate_percentField = value;
                this.RaisePropertyChanged("rebate_percent");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool rebate_percentSpecified {
            get {
                return this.rebate_percentFieldSpecified;
            }
            set {
                this.rebate_percentFieldSpecified = value;
                this.RaisePropertyChanged("rebate_percentSpecified");
            }
        }
        
        public orderCurrencyType order_currency {
            get {
                return this.order_currencyField;
            }
            set {
                this.order_currencyField = value;
                this.RaisePropertyChanged("order_currency");
            }
        }
        
        public baseCurrencyType base_currency {
            get {
                return this.base_currencyField;
            }
            set {
                this.base_currencyField = value;
                this.RaisePropertyChanged("base_currency");
            }
        }
        
        public orderWorthCalculateType order_worth_calculate_type {
            get {
                return this.order_worth_calculate_typeField;
            }
            set {
                this.order_worth_calculate_typeField = value;
                this.RaisePropertyChanged("order_worth_calculate_type");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool order_worth_calculate_typeSpecified {
            get {
                return this.order_worth_calculate_typeFieldSpecified;
            }
            set {
                this.order_worth_calculate_typeFieldSpecified = value;
                this.RaisePropertyChanged("order_worth_calculate_typeSpecified");
            }
        }
        
        public string order_vat_exists {
            get {
                return this.order_vat_existsField;
            }
            set {
                this.order_vat_existsField = value;
                this.RaisePropertyChanged("order_vat_exists");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    public class orderDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private apiFlagType api_flagField;
        
        private bool api_flagFieldSpecified;
        
        private string statusField;
        
        private string confirmationField;
        
        private string order_timeField;
        
        private string order_dispatch_timeField;
        
        private string order_prepare_timeField;
        
        private string client_noteField;
        
        private string deliverer_noteField;
        
        private paymentsType paymentsField;
        
        private prepaidType[] prepaidsField;
        
        private orderSourceType order_sourceField;
        
        private auctionInfoType auction_infoField;
        
        private dispatchType dispatchField;
        
        private productType[] productsField;
        
        private wrapperType[] wrappersField;
        
        private enumType stock_removedField;
        
        private bool stock_removedFieldSpecified;
        
        private int stockField;
        
        private bool stockFieldSpecified;
        
        private bool invoice_requestedField;
        
        private bool invoice_requestedFieldSpecified;
        
        private int address_idField;
        
        private bool address_idFieldSpecified;
        
        private string order_noteField;
        
        private discountCodeType discount_codeField;
        
        private discountCardType rebate_cardField;
        
        private string operatorField;
        
        private string person_packingField;

        public apiFlagType api_flag {
            get {
                return this.api_flagField;
            }
            set {
                this.api_flagField = value;
                this.RaisePropertyChanged("api_flag");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool api_flagSpecified {
            get {
                return this.api_flagFieldSpecified;
            }
            set {
                this.api_flagFieldSpecified = value;
                this.RaisePropertyChanged("api_flagSpecified");
            }
        }
        
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        public string confirmation {
            get {
                return this.confirmationField;
            }
            set {
                this.confirmationField = value;
                this.RaisePropertyChanged("confirmation");
            }
        }
        
        public string order_time {
            get {
                return this.order_timeField;
            }
            set {
                this.order_timeField = value;
                this.RaisePropertyChanged("order_time");
            }
        }
        
        public string order_dispatch_time {
            get {
                return this.order_dispatch_timeField;
            }
            set {
                this.order_dispatch_timeField = value;
                this.RaisePropertyChanged("order_dispatch_time");
            }
        }
        
        public string order_prepare_time {
            get {
                return this.order_prepare_timeField;
            }
            set {
                this.order_prepare_timeField = value;
                this.RaisePropertyChanged("order_prepare_time");
            }
        }
        
        public string client_note {
            get {
                return this.client_noteField;
            }
            set {
                this.client_noteField = value;
                this.RaisePropertyChanged("client_note");
            }
        }
        
        public string deliverer_note {
            get {
                return this.deliverer_noteField;
            }
            set {
                this.deliverer_noteField = value;
                this.RaisePropertyChanged("deliverer_note");
            }
        }
        
        public paymentsType payments {
            get {
                return this.paymentsField;
            }
            set {
                this.paymentsField = value;
                this.RaisePropertyChanged("payments");
            }
        }
        
        public prepaidType[] prepaids {
            get {
                return this.prepaidsField;
            }
            set {
                this.prepaidsField = value;
                this.RaisePropertyChanged("prepaids");
            }
        }
        
        public orderSourceType order_source {
            get {
                return this.order_sourceField;
            }
            set {
                this.order_sourceField = value;
                this.RaisePropertyChanged("order_source");
            }
        }
        
        public auctionInfoType auction_info {
            get {
                return this.auction_infoField;
            }
            set {
                this.auction_infoField = value;
                this.RaisePropertyChanged("auction_info");
            }
        }
        
        public dispatchType dispatch {
            get {
                return this.dispatchField;
            }
            set {
                this.dispatchField = value;
                this.RaisePropertyChanged("dispatch");
            }
        }
        
        public productType[] products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
                this.RaisePropertyChanged("products");
            }
        }
        
        public wrapperType[] wrappers {
            get {
                return this.wrappersField;
            }
            set {
                this.wrappersField = value;
                this.RaisePropertyChanged("wrappers");
            }
        }
        
        public enumType stock_removed {
            get {
                return this.stock_removedField;
            }
            set {
                this.stock_removedField = value;
                this.RaisePropertyChanged("stock_removed");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool stock_removedSpecified {
            get {
                return this.stock_removedFieldSpecified;
            }
            set {
                this.stock_removedFieldSpecified = value;
                this.RaisePropertyChanged("stock_removedSpecified");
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
        
        public bool invoice_requested {
            get {
                return this.invoice_requestedField;
            }
            set {
                this.invoice_requestedField = value;
                this.RaisePropertyChanged("invoice_requested");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool invoice_requestedSpecified {
            get {
                return this.invoice_requestedFieldSpecified;
            }
            set {
                this.invoice_requestedFieldSpecified = value;
                this.RaisePropertyChanged("invoice_requestedSpecified");
            }
        }
        
        public int address_id {
            get {
                return this.address_idField;
            }
            set {
                this.address_idField = value;
                this.RaisePropertyChanged("address_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool address_idSpecified {
            get {
                return this.address_idFieldSpecified;
            }
            set {
                this.address_idFieldSpecified = value;
                this.RaisePropertyChanged("address_idSpecified");
            }
        }
        
        public string order_note {
            get {
                return this.order_noteField;
            }
            set {
                this.order_noteField = value;
                this.RaisePropertyChanged("order_note");
            }
        }
        
        public discountCodeType discount_code {
            get {
                return this.discount_codeField;
            }
            set {
                this.discount_codeField = value;
                this.RaisePropertyChanged("discount_code");
            }
        }
        
        public discountCardType rebate_card {
            get {
                return this.rebate_cardField;
            }
            set {
                this.rebate_cardField = value;
                this.RaisePropertyChanged("rebate_card");
            }
        }
        
        public string @operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
                this.RaisePropertyChanged("operator");
            }
        }
        
        public string person_packing {
            get {
                return this.person_packingField;
            }
            set {
                this.person_packingField = value;
                this.RaisePropertyChanged("person_packing");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getOrders")]
    public class accountType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int client_numberField;
        
        private bool client_numberFieldSpecified;
        
        private string loginField;
        
        private string emailField;
        
        private string phone1Field;
        
        private string phone2Field;
        
        private string code_externField;

        public int client_number {
            get {
                return this.client_numberField;
            }
            set {
                this.client_numberField = value;
                this.RaisePropertyChanged("client_number");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool client_numberSpecified {
            get {
                return this.client_numberFieldSpecified;
            }
            set {
                this.client_numberFieldSpecified = value;
                this.RaisePropertyChanged("client_numberSpecified");
            }
        }
        
        public string login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
                this.RaisePropertyChanged("login");
            }
        }
        
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("email");
            }
        }
        
        public string phone1 {
            get {
                return this.phone1Field;
            }
            set {
                this.phone1Field = value;
                this.RaisePropertyChanged("phone1");
            }
        }
        
        public string phone2 {
            get {
                return this.phone2Field;
            }
            set {
                this.phone2Field = value;
                this.RaisePropertyChanged("phone2");
            }
        }
        
        public string code_extern {
            get {
                return this.code_externField;
            }
            set {
                this.code_externField = value;
                this.RaisePropertyChanged("code_extern");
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
