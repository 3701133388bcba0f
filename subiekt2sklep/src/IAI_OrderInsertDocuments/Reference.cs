namespace subiekt2sklep.IAI_OrderInsertDocuments {
    using System.Runtime.CompilerServices;
    using System.Diagnostics;
    using SG9KiyIbtdgGDf12qr;
    using System;
    using j3AmrhgkCleVTGdEwA;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.Threading.Tasks;
    using System.ServiceModel;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="ApiOrdersDocuments")]
    public class additionalDataType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string documentIdField;
        
        private string documentIssuedDateField;
        
        /// <remarks/>
        public string documentId {
            get {
                return this.documentIdField;
            }
            set {
                this.documentIdField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(301014465 ^ 300960749));
            }
        }
        
        /// <remarks/>
        public string documentIssuedDate {
            get {
                return this.documentIssuedDateField;
            }
            set {
                this.documentIssuedDateField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-901068634 ^ -901013790));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public additionalDataType() {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="ApiOrdersDocuments")]
    public class documentType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int orderSerialNumberField;
        
        private string nameField;
        
        private string pdfBase64Field;
        
        private typeType typeField;
        
        private bool typeFieldSpecified;
        
        private returnedInOrderDetailsType returnedInOrderDetailsField;
        
        private bool returnedInOrderDetailsFieldSpecified;
        
        private additionalDataType additionalDataField;
        
        /// <remarks/>
        public int orderSerialNumber {
            get {
                return this.orderSerialNumberField;
            }
            set {
                this.orderSerialNumberField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1659222003 ^ -1659167249));
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1647623254 >> 5 ^ -51427941));
            }
        }
        
        /// <remarks/>
        public string pdfBase64 {
            get {
                return this.pdfBase64Field;
            }
            set {
                this.pdfBase64Field = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1830681483 ^ -1830596071));
            }
        }
        
        /// <remarks/>
        public typeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-581087143 ^ -581147131));
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-47209503 ^ -47278711));
            }
        }
        
        /// <remarks/>
        public returnedInOrderDetailsType returnedInOrderDetails {
            get {
                return this.returnedInOrderDetailsField;
            }
            set {
                this.returnedInOrderDetailsField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-979295373 ^ -979339791));
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool returnedInOrderDetailsSpecified {
            get {
                return this.returnedInOrderDetailsFieldSpecified;
            }
            set {
                this.returnedInOrderDetailsFieldSpecified = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(1678270698 >> 5 ^ 52499893));
            }
        }
        
        /// <remarks/>
        public additionalDataType additionalData {
            get {
                return this.additionalDataField;
            }
            set {
                this.additionalDataField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(-416782171 << 4 ^ 1921506468));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public documentType() {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="ApiOrdersDocuments")]
    public class paramsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private documentType[] documentsField;
        
        /// <remarks/>
        public documentType[] documents {
            get {
                return this.documentsField;
            }
            set {
                this.documentsField = value;
                this.RaisePropertyChanged(z2jc63fLkugS1X8Q9N.tE1kD1vbB(1111395264 ^ 1111481556));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public paramsType() {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class ApiOrdersDocumentsPortTypeClient : System.ServiceModel.ClientBase<ApiOrdersDocumentsPortType>, ApiOrdersDocumentsPortType {
        
        public ApiOrdersDocumentsPortTypeClient() {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
        
        public ApiOrdersDocumentsPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
        
        public ApiOrdersDocumentsPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
        
        public ApiOrdersDocumentsPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
        
        public ApiOrdersDocumentsPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
            TKW1L3mlUyvXmg29jA.NMHuE2wgS();
        }
        
        public insertDocumentsResponseType insertDocuments(insertDocumentsRequestType insertDocumentsRequest) {
            return base.Channel.insertDocuments(insertDocumentsRequest);
        }
        
        public System.Threading.Tasks.Task<insertDocumentsResponseType> insertDocumentsAsync(insertDocumentsRequestType insertDocumentsRequest) {
            return base.Channel.insertDocumentsAsync(insertDocumentsRequest);
        }
    }
}
