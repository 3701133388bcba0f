namespace subiekt2sklep.IAI_OrderCreateDocuments {
    using System.Runtime.CompilerServices;
    using System.Diagnostics;
    using SG9KiyIbtdgGDf12qr;
    using System;
    using j3AmrhgkCleVTGdEwA;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="ApiOrdersDocuments")]
    public class createDocumentsRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private authenticateType authenticateField;
        
        private createDocumentParamType[] paramsField;
        
        /// <remarks/>
        public authenticateType authenticate {
            get {
                return this.authenticateField;
            }
            set {
                this.authenticateField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(1301142372 ^ 1301073786));
            }
        }
        
        /// <remarks/>
        public createDocumentParamType[] @params {
            get {
                return this.paramsField;
            }
            set {
                this.paramsField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(371333287 ^ 371395741));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public createDocumentsRequestType() {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="ApiOrdersDocuments")]
    public class authenticateType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string system_keyField;
        
        private string system_loginField;
        
        /// <remarks/>
        public string system_key {
            get {
                return this.system_keyField;
            }
            set {
                this.system_keyField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-126236073 ^ 126296546));
            }
        }
        
        /// <remarks/>
        public string system_login {
            get {
                return this.system_loginField;
            }
            set {
                this.system_loginField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(378753358 ^ 378684716));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public authenticateType() {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="ApiOrdersDocuments")]
    public class createdDocumentError : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int faultCodeField;
        
        private bool faultCodeFieldSpecified;
        
        private string faultStringField;
        
        /// <remarks/>
        public int faultCode {
            get {
                return this.faultCodeField;
            }
            set {
                this.faultCodeField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1841174954 + -2054088020) ^ 399643812));
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool faultCodeSpecified {
            get {
                return this.faultCodeFieldSpecified;
            }
            set {
                this.faultCodeFieldSpecified = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(371107984 ^ 371179104));
            }
        }
        
        /// <remarks/>
        public string faultString {
            get {
                return this.faultStringField;
            }
            set {
                this.faultStringField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-307871380 - 617890515) ^ -925832411));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public createdDocumentError() {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="ApiOrdersDocuments")]
    public class documentDataType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int order_snField;
        
        private bool order_snFieldSpecified;
        
        private string document_idField;
        
        private string dataField;
        
        private createdDocumentError errorField;
        
        /// <remarks/>
        public int order_sn {
            get {
                return this.order_snField;
            }
            set {
                this.order_snField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1144847149 + -198773978) ^ -1343707835));
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool order_snSpecified {
            get {
                return this.order_snFieldSpecified;
            }
            set {
                this.order_snFieldSpecified = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-408802824 << 6 ^ -393532048));
            }
        }
        
        /// <remarks/>
        public string document_id {
            get {
                return this.document_idField;
            }
            set {
                this.document_idField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-307871380 - 617890515) ^ -925849165));
            }
        }
        
        /// <remarks/>
        public string data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(753739237 << 3 ^ 1734899820));
            }
        }
        
        /// <remarks/>
        public createdDocumentError error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-923388974 ^ -923311556));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public documentDataType() {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="ApiOrdersDocuments")]
    public class createdDocumentsOfType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private documentDataType[] vat_invoiceField;
        
        private documentDataType[] corrective_vat_invoiceField;
        
        private documentDataType[] advance_vat_invoiceField;
        
        private documentDataType[] final_advance_vat_invoiceField;
        
        private documentDataType[] pro_forma_invoiceField;
        
        private documentDataType[] advance_pro_forma_invoiceField;
        
        private documentDataType[] final_advance_pro_forma_invoiceField;
        
        private documentDataType[] rField;
        
        private documentDataType[] fiscalInvoiceField;
        
        private string pdf_base64Field;
        
        /// <remarks/>
        public documentDataType[] vat_invoice {
            get {
                return this.vat_invoiceField;
            }
            set {
                this.vat_invoiceField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(653655217 >> 2 ^ 163326076));
            }
        }
        
        /// <remarks/>
        public documentDataType[] corrective_vat_invoice {
            get {
                return this.corrective_vat_invoiceField;
            }
            set {
                this.corrective_vat_invoiceField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755126744));
            }
        }
        
        /// <remarks/>
        public documentDataType[] advance_vat_invoice {
            get {
                return this.advance_vat_invoiceField;
            }
            set {
                this.advance_vat_invoiceField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1350030969 ^ -1349943779));
            }
        }
        
        /// <remarks/>
        public documentDataType[] final_advance_vat_invoice {
            get {
                return this.final_advance_vat_invoiceField;
            }
            set {
                this.final_advance_vat_invoiceField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(589082374 ^ -861085241 ^ -273606395));
            }
        }
        
        /// <remarks/>
        public documentDataType[] pro_forma_invoice {
            get {
                return this.pro_forma_invoiceField;
            }
            set {
                this.pro_forma_invoiceField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(479273570)) ^ -479229340));
            }
        }
        
        /// <remarks/>
        public documentDataType[] advance_pro_forma_invoice {
            get {
                return this.advance_pro_forma_invoiceField;
            }
            set {
                this.advance_pro_forma_invoiceField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-319841380 ^ -319896644));
            }
        }
        
        /// <remarks/>
        public documentDataType[] final_advance_pro_forma_invoice {
            get {
                return this.final_advance_pro_forma_invoiceField;
            }
            set {
                this.final_advance_pro_forma_invoiceField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-405565599 ^ -405612745));
            }
        }
        
        /// <remarks/>
        public documentDataType[] r {
            get {
                return this.rField;
            }
            set {
                this.rField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2035247926 ^ -2035168174));
            }
        }
        
        /// <remarks/>
        public documentDataType[] fiscalInvoice {
            get {
                return this.fiscalInvoiceField;
            }
            set {
                this.fiscalInvoiceField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755124780));
            }
        }
        
        /// <remarks/>
        public string pdf_base64 {
            get {
                return this.pdf_base64Field;
            }
            set {
                this.pdf_base64Field = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1587929863 + -342989866) ^ -1930831757));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public createdDocumentsOfType() {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
    }
}
