namespace subiekt2sklep.pl.goshop.emo.www {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
public partial class Connector : System.Web.Services.Protocols.SoapHttpClientProtocol {
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getCustomersCount", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
public int getCustomersCount(System.DateTime createdAfter) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-986062092 - 2144366540) ^ 1164475464), new object[] {
                        createdAfter});
            return ((int)(results[0]));
        }
        
public void getCustomersCountAsync(System.DateTime createdAfter) {
            this.getCustomersCountAsync(createdAfter, null);
        }
        
public void getCustomersCountAsync(System.DateTime createdAfter, object userState) {
            if ((this.getCustomersCountOperationCompleted == null)) {
                this.getCustomersCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomersCountOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-34411985 ^ -34347697), new object[] {
                        createdAfter}, this.getCustomersCountOperationCompleted, userState);
        }
        
        private void OngetCustomersCountOperationCompleted(object arg) {
            if ((this.getCustomersCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCustomersCountCompleted(this, new getCustomersCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/_specificS2sXml_WithoutOuterID", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string _specificS2sXml_WithoutOuterID() {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-265719740 ^ -265781310), new object[0]);
            return ((string)(results[0]));
        }
        
public void _specificS2sXml_WithoutOuterIDAsync() {
            this._specificS2sXml_WithoutOuterIDAsync(null);
        }
        
public void _specificS2sXml_WithoutOuterIDAsync(object userState) {
            if ((this._specificS2sXml_WithoutOuterIDOperationCompleted == null)) {
                this._specificS2sXml_WithoutOuterIDOperationCompleted = new System.Threading.SendOrPostCallback(this.On_specificS2sXml_WithoutOuterIDOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-522037702 + -1150407497) ^ -1672376969), new object[0], this._specificS2sXml_WithoutOuterIDOperationCompleted, userState);
        }
        
        private void On_specificS2sXml_WithoutOuterIDOperationCompleted(object arg) {
            if ((this._specificS2sXml_WithoutOuterIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._specificS2sXml_WithoutOuterIDCompleted(this, new _specificS2sXml_WithoutOuterIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/_specificS2sXml_FromDate", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string _specificS2sXml_FromDate(System.DateTime fromDate) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2009563713 ^ -2009501063), new object[] {
                        fromDate});
            return ((string)(results[0]));
        }
        
public void _specificS2sXml_FromDateAsync(System.DateTime fromDate) {
            this._specificS2sXml_FromDateAsync(fromDate, null);
        }
        
public void _specificS2sXml_FromDateAsync(System.DateTime fromDate, object userState) {
            if ((this._specificS2sXml_FromDateOperationCompleted == null)) {
                this._specificS2sXml_FromDateOperationCompleted = new System.Threading.SendOrPostCallback(this.On_specificS2sXml_FromDateOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(473096285 ^ -2070245686 ^ -1733729967), new object[] {
                        fromDate}, this._specificS2sXml_FromDateOperationCompleted, userState);
        }
        
        private void On_specificS2sXml_FromDateOperationCompleted(object arg) {
            if ((this._specificS2sXml_FromDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this._specificS2sXml_FromDateCompleted(this, new _specificS2sXml_FromDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/deleteCategoryProduct", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public bool deleteCategoryProduct(int productID) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(753739237 << 3 ^ 1734877394), new object[] {
                        productID});
            return ((bool)(results[0]));
        }
        
public void deleteCategoryProductAsync(int productID) {
            this.deleteCategoryProductAsync(productID, null);
        }
        
public void deleteCategoryProductAsync(int productID, object userState) {
            if ((this.deleteCategoryProductOperationCompleted == null)) {
                this.deleteCategoryProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteCategoryProductOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1470338461)) ^ 1470274151), new object[] {
                        productID}, this.deleteCategoryProductOperationCompleted, userState);
        }
        
        private void OndeleteCategoryProductOperationCompleted(object arg) {
            if ((this.deleteCategoryProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteCategoryProductCompleted(this, new deleteCategoryProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/deleteCategoryProductOuterID", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool deleteCategoryProductOuterID(string outerID) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(324170146 ^ 324231562), new object[] {
                        outerID});
            return ((bool)(results[0]));
        }
        
public void deleteCategoryProductOuterIDAsync(string outerID) {
            this.deleteCategoryProductOuterIDAsync(outerID, null);
        }
        
public void deleteCategoryProductOuterIDAsync(string outerID, object userState) {
            if ((this.deleteCategoryProductOuterIDOperationCompleted == null)) {
                this.deleteCategoryProductOuterIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteCategoryProductOuterIDOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-979295373 ^ -979356837), new object[] {
                        outerID}, this.deleteCategoryProductOuterIDOperationCompleted, userState);
        }
        
        private void OndeleteCategoryProductOuterIDOperationCompleted(object arg) {
            if ((this.deleteCategoryProductOuterIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteCategoryProductOuterIDCompleted(this, new deleteCategoryProductOuterIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/checkCategoryExisting", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool checkCategoryExisting(int categoryID) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1696671346 >> 6 ^ -26580222), new object[] {
                        categoryID});
            return ((bool)(results[0]));
        }
        
public void checkCategoryExistingAsync(int categoryID) {
            this.checkCategoryExistingAsync(categoryID, null);
        }
        
public void checkCategoryExistingAsync(int categoryID, object userState) {
            if ((this.checkCategoryExistingOperationCompleted == null)) {
                this.checkCategoryExistingOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckCategoryExistingOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1639282212 + -1865681284) ^ 790073404), new object[] {
                        categoryID}, this.checkCategoryExistingOperationCompleted, userState);
        }
        
        private void OncheckCategoryExistingOperationCompleted(object arg) {
            if ((this.checkCategoryExistingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkCategoryExistingCompleted(this, new checkCategoryExistingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/checkOptionExisting", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool checkOptionExisting(int optionID) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1977600581 ^ -1977539288), new object[] {
                        optionID});
            return ((bool)(results[0]));
        }
        
public void checkOptionExistingAsync(int optionID) {
            this.checkOptionExistingAsync(optionID, null);
        }
        
public void checkOptionExistingAsync(int optionID, object userState) {
            if ((this.checkOptionExistingOperationCompleted == null)) {
                this.checkOptionExistingOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckOptionExistingOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-307871380 - 617890515) ^ -925831669), new object[] {
                        optionID}, this.checkOptionExistingOperationCompleted, userState);
        }
        
        private void OncheckOptionExistingOperationCompleted(object arg) {
            if ((this.checkOptionExistingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkOptionExistingCompleted(this, new checkOptionExistingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getProductID", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public int getProductID(string outerID) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1497657066 << 5 ^ -680316292), new object[] {
                        outerID});
            return ((int)(results[0]));
        }
        
public void getProductIDAsync(string outerID) {
            this.getProductIDAsync(outerID, null);
        }
        
public void getProductIDAsync(string outerID, object userState) {
            if ((this.getProductIDOperationCompleted == null)) {
                this.getProductIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductIDOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1150225528 ^ -1150164172), new object[] {
                        outerID}, this.getProductIDOperationCompleted, userState);
        }
        
        private void OngetProductIDOperationCompleted(object arg) {
            if ((this.getProductIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductIDCompleted(this, new getProductIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getProductIDOnCatalogNumer", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int getProductIDOnCatalogNumer(string catalogNumber) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~958252065 ^ -958190842), new object[] {
                        catalogNumber});
            return ((int)(results[0]));
        }
        
public void getProductIDOnCatalogNumerAsync(string catalogNumber) {
            this.getProductIDOnCatalogNumerAsync(catalogNumber, null);
        }
        
public void getProductIDOnCatalogNumerAsync(string catalogNumber, object userState) {
            if ((this.getProductIDOnCatalogNumerOperationCompleted == null)) {
                this.getProductIDOnCatalogNumerOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductIDOnCatalogNumerOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1007504707 ^ 1007443355), new object[] {
                        catalogNumber}, this.getProductIDOnCatalogNumerOperationCompleted, userState);
        }
        
        private void OngetProductIDOnCatalogNumerOperationCompleted(object arg) {
            if ((this.getProductIDOnCatalogNumerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductIDOnCatalogNumerCompleted(this, new getProductIDOnCatalogNumerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setProductOuterID", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool setProductOuterID(int productID, string outerID) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755143586), new object[] {
                        productID,
                        outerID});
            return ((bool)(results[0]));
        }
        
public void setProductOuterIDAsync(int productID, string outerID) {
            this.setProductOuterIDAsync(productID, outerID, null);
        }
        
public void setProductOuterIDAsync(int productID, string outerID, object userState) {
            if ((this.setProductOuterIDOperationCompleted == null)) {
                this.setProductOuterIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetProductOuterIDOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1128437972 ^ -1128499652), new object[] {
                        productID,
                        outerID}, this.setProductOuterIDOperationCompleted, userState);
        }
        
        private void OnsetProductOuterIDOperationCompleted(object arg) {
            if ((this.setProductOuterIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setProductOuterIDCompleted(this, new setProductOuterIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/checkProductImageMD5", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool checkProductImageMD5(string md5, int productID) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1461349054)) ^ 1461418888), new object[] {
                        md5,
                        productID});
            return ((bool)(results[0]));
        }
        
public void checkProductImageMD5Async(string md5, int productID) {
            this.checkProductImageMD5Async(md5, productID, null);
        }
        
public void checkProductImageMD5Async(string md5, int productID, object userState) {
            if ((this.checkProductImageMD5OperationCompleted == null)) {
                this.checkProductImageMD5OperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckProductImageMD5OperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-581087143 ^ -581156497), new object[] {
                        md5,
                        productID}, this.checkProductImageMD5OperationCompleted, userState);
        }
        
        private void OncheckProductImageMD5OperationCompleted(object arg) {
            if ((this.checkProductImageMD5Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkProductImageMD5Completed(this, new checkProductImageMD5CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getOrderID", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int getOrderID(string outerID) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-128517176 - 580827904) ^ -709275222), new object[] {
                        outerID});
            return ((int)(results[0]));
        }
        
public void getOrderIDAsync(string outerID) {
            this.getOrderIDAsync(outerID, null);
        }
        
public void getOrderIDAsync(string outerID, object userState) {
            if ((this.getOrderIDOperationCompleted == null)) {
                this.getOrderIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOrderIDOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-964981894 ^ -965043688), new object[] {
                        outerID}, this.getOrderIDOperationCompleted, userState);
        }
        
        private void OngetOrderIDOperationCompleted(object arg) {
            if ((this.getOrderIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOrderIDCompleted(this, new getOrderIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setOrderOuterID", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool setOrderOuterID(int orderID, string outerID) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(665895765 ^ 665965103), new object[] {
                        orderID,
                        outerID});
            return ((bool)(results[0]));
        }
        
public void setOrderOuterIDAsync(int orderID, string outerID) {
            this.setOrderOuterIDAsync(orderID, outerID, null);
        }
        
public void setOrderOuterIDAsync(int orderID, string outerID, object userState) {
            if ((this.setOrderOuterIDOperationCompleted == null)) {
                this.setOrderOuterIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetOrderOuterIDOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1144847149 + -198773978) ^ -1343691133), new object[] {
                        orderID,
                        outerID}, this.setOrderOuterIDOperationCompleted, userState);
        }
        
        private void OnsetOrderOuterIDOperationCompleted(object arg) {
            if ((this.setOrderOuterIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setOrderOuterIDCompleted(this, new setOrderOuterIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setOrderStateOnOuterID", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public bool setOrderStateOnOuterID(int stateID, string outerID) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-126236073 ^ 126297140), new object[] {
                        stateID,
                        outerID});
            return ((bool)(results[0]));
        }
        
public void setOrderStateOnOuterIDAsync(int stateID, string outerID) {
            this.setOrderStateOnOuterIDAsync(stateID, outerID, null);
        }
        
public void setOrderStateOnOuterIDAsync(int stateID, string outerID, object userState) {
            if ((this.setOrderStateOnOuterIDOperationCompleted == null)) {
                this.setOrderStateOnOuterIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetOrderStateOnOuterIDOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1765373311 ^ -1765303523), new object[] {
                        stateID,
                        outerID}, this.setOrderStateOnOuterIDOperationCompleted, userState);
        }
        
        private void OnsetOrderStateOnOuterIDOperationCompleted(object arg) {
            if ((this.setOrderStateOnOuterIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setOrderStateOnOuterIDCompleted(this, new setOrderStateOnOuterIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/doAuth", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool doAuth(string uid, string password) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1985284773 ^ 1985223529), new object[] {
                        uid,
                        password});
            return ((bool)(results[0]));
        }
        
public void doAuthAsync(string uid, string password) {
            this.doAuthAsync(uid, password, null);
        }
        
public void doAuthAsync(string uid, string password, object userState) {
            if ((this.doAuthOperationCompleted == null)) {
                this.doAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OndoAuthOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(589082374 ^ -861085241 ^ -273588467), new object[] {
                        uid,
                        password}, this.doAuthOperationCompleted, userState);
        }
        
        private void OndoAuthOperationCompleted(object arg) {
            if ((this.doAuthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.doAuthCompleted(this, new doAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/addProducer", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public int addProducer(string producerName) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1470338461)) ^ 1470268481), new object[] {
                        producerName});
            return ((int)(results[0]));
        }
        
public void addProducerAsync(string producerName) {
            this.addProducerAsync(producerName, null);
        }
        
public void addProducerAsync(string producerName, object userState) {
            if ((this.addProducerOperationCompleted == null)) {
                this.addProducerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddProducerOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-373318195 >> 4 ^ -23402496), new object[] {
                        producerName}, this.addProducerOperationCompleted, userState);
        }
        
        private void OnaddProducerOperationCompleted(object arg) {
            if ((this.addProducerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addProducerCompleted(this, new addProducerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getProducers", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApiProducerStruct[] getProducers() {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1707421300 ^ 1707360130), new object[0]);
            return ((ApiProducerStruct[])(results[0]));
        }
        
public void getProducersAsync() {
            this.getProducersAsync(null);
        }
        
public void getProducersAsync(object userState) {
            if ((this.getProducersOperationCompleted == null)) {
                this.getProducersOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProducersOperationCompleted);
            }
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1906105330 ^ -1906166280), new object[0], this.getProducersOperationCompleted, userState);
        }
        
        private void OngetProducersOperationCompleted(object arg) {
            if ((this.getProducersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProducersCompleted(this, new getProducersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/updateProducer", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool updateProducer(int producerID, string producerName) {
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1969079618)) ^ 1969018704), new object[] {
                        producerID,
                        producerName});
            return ((bool)(results[0]));
        }
        
public void updateProducerAsync(int producerID, string producerName) {
            this.updateProducerAsync(producerID, producerName, null);
        }
    }
}
