#pragma warning disable 1591

namespace subiekt2sklep.pl.goshop.emo.www {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class Connector : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Passes a null userState, so a handler cannot use UserState to tell this call's
        /// completion apart from other calls started the same way.
        /// </summary>
        public void addProductAsync(string productName, decimal price, int taxRate, int categoryID, int producerID, string catalogNumber, bool active, decimal weight) {
            this.addProductAsync(productName, price, taxRate, categoryID, producerID, catalogNumber, active, weight, null);
        }
        
        /// <summary>
        /// InvokeAsync locates the target operation by its method-name string, so header and SOAP
        /// binding settings come from that operation's attributes, not from this wrapper, which has
        /// none. A non-null userState must not equal one still pending on this instance, or
        /// InvokeAsync throws; the same value is handed back in the completion arguments.
        /// </summary>
        public void addProductAsync(string productName, decimal price, int taxRate, int categoryID, int producerID, string catalogNumber, bool active, decimal weight, object userState) {
            // The callback is built once and cached in the field, so every later async call reuses
            // the same delegate instead of allocating a new one.
            if ((this.addProductOperationCompleted == null)) {
                this.addProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddProductOperationCompleted);
            }
            // The first argument is the operation name Invoke needs; tE1kD1vbB produces it at run
            // time from the integer expression. The object array must list values in the exact
            // order of that operation's parameters, because the serializer matches them by
            // position.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243555863), new object[] {
                        productName,
                        price,
                        taxRate,
                        categoryID,
                        producerID,
                        catalogNumber,
                        active,
                        weight}, this.addProductOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs through the synchronization context captured when InvokeAsync started, typically
        /// the UI thread in a forms app. If asx is null, the result and any Error are dropped
        /// without notice.
        /// </summary>
        private void OnaddProductOperationCompleted(object arg) {
            if ((this.asx != null)) {
                // The framework always hands this callback an InvokeCompletedEventArgs, so the
                // cast does not fail for calls started by the method above.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed argument
                // object, so handlers read the outcome from there rather than from the raw
                // framework arguments.
                this.asx(this, new addProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The SoapHeader attribute makes the proxy serialize whatever ConnectorAuthValue holds at
        /// call time into the request header, so set it before calling. Wrapped literal style sends
        /// the arguments as child elements of a single wrapper element in the request namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/addProductWithOuterID", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int addProductWithOuterID(string productName, decimal price, int taxRate, int categoryID, int producerID, string catalogNumber, bool active, string outerID, decimal weight) {
            // Invoke blocks until the response is parsed. A SOAP fault surfaces as a SoapException
            // and transport failures as a WebException, so nothing is returned on failure.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-84496049 ^ -84427835), new object[] {
                        productName,
                        price,
                        taxRate,
                        categoryID,
                        producerID,
                        catalogNumber,
                        active,
                        outerID,
                        weight});
            // The operation's return value is always at index 0 of the results, and unboxing
            // requires it to be a boxed int.
            return ((int)(results[0]));
        }

        /// <summary>
        /// Same argument list as the blocking call, with a null userState.
        /// </summary>
        public void addProductWithOuterIDAsync(string productName, decimal price, int taxRate, int categoryID, int producerID, string catalogNumber, bool active, string outerID, decimal weight) {
            this.addProductWithOuterIDAsync(productName, price, taxRate, categoryID, producerID, catalogNumber, active, outerID, weight, null);
        }
        
        /// <summary>
        /// Argument order differs from addProductAsync: outerID sits between active and weight, and
        /// the object array below must keep that position.
        /// </summary>
        public void addProductWithOuterIDAsync(string productName, decimal price, int taxRate, int categoryID, int producerID, string catalogNumber, bool active, string outerID, decimal weight, object userState) {
            if ((this.addProductWithOuterIDOperationCompleted == null)) {
                this.addProductWithOuterIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddProductWithOuterIDOperationCompleted);
            }
            // The callback cached above is passed here, so completion routes to
            // OnaddProductWithOuterIDOperationCompleted.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-807815001 - -2023761663) ^ 1215878444), new object[] {
                        productName,
                        price,
                        taxRate,
                        categoryID,
                        producerID,
                        catalogNumber,
                        active,
                        outerID,
                        weight}, this.addProductWithOuterIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises asy only when a handler is attached; otherwise the outcome, including an Error,
        /// is discarded.
        /// </summary>
        private void OnaddProductWithOuterIDOperationCompleted(object arg) {
            if ((this.asy != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments keep the raw Results array, from which the integer returned
                // by the service can be read.
                this.asy(this, new addProductWithOuterIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Document-literal binding with the authentication header; the order of the two attributes
        /// has no effect.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/addProductOption", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public int addProductOption(int productID, OptionFeatureList[] featuresToOption, int amount, decimal price) {
            // featuresToOption is serialized as repeated elements of its element type. amount and
            // price travel as xs:int and xs:decimal, so the decimal keeps its exact scale on the
            // wire.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1203989195 ^ -1203921011), new object[] {
                        productID,
                        featuresToOption,
                        amount,
                        price});
            // Unboxes the integer the service returns for the new option.
            return ((int)(results[0]));
        }

        /// <summary>
        /// Delegates with a null userState to the full overload.
        /// </summary>
        public void addProductOptionAsync(int productID, OptionFeatureList[] featuresToOption, int amount, decimal price) {
            this.addProductOptionAsync(productID, featuresToOption, amount, price, null);
        }
        
        /// <summary>
        /// Same lazy-callback pattern as the other async wrappers; the array reference is stored in
        /// the argument list and is serialized later on a worker thread, so changing it before
        /// completion can change what is sent.
        /// </summary>
        public void addProductOptionAsync(int productID, OptionFeatureList[] featuresToOption, int amount, decimal price, object userState) {
            if ((this.addProductOptionOperationCompleted == null)) {
                this.addProductOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddProductOptionOperationCompleted);
            }
            // The arguments are listed in the same order as the blocking addProductOption, which
            // this name must resolve to.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-927900915 ^ -927968843), new object[] {
                        productID,
                        featuresToOption,
                        amount,
                        price}, this.addProductOptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// asz receives the typed completion arguments built from Results.
        /// </summary>
        private void OnaddProductOptionOperationCompleted(object arg) {
            if ((this.asz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.asz(this, new addProductOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A one-way-looking operation that still waits for the response; faults still throw.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/updateProductOption", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public void updateProductOption(int optionID, decimal price) {
            // The results array is ignored because the operation returns nothing, but Invoke still
            // reads the reply, so a fault is reported to the caller.
            this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(473096285 ^ -2070245686 ^ -1733729205), new object[] {
                        optionID,
                        price});
        }

        /// <summary>
        /// Starts the update with a null userState.
        /// </summary>
        public void updateProductOptionAsync(int optionID, decimal price) {
            this.updateProductOptionAsync(optionID, price, null);
        }
        
        /// <summary>
        /// Caches the completion delegate on first use, then starts the call.
        /// </summary>
        public void updateProductOptionAsync(int optionID, decimal price, object userState) {
            if ((this.updateProductOptionOperationCompleted == null)) {
                this.updateProductOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateProductOptionOperationCompleted);
            }
            // optionID first, then price, matching the blocking method's parameter order.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2009563713 ^ -2009499805), new object[] {
                        optionID,
                        price}, this.updateProductOptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no return value, a plain AsyncCompletedEventArgs carries only Error, Cancelled and
        /// UserState.
        /// </summary>
        private void OnupdateProductOptionOperationCompleted(object arg) {
            if ((this.ata != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers must check Error themselves, since nothing reads a result that would
                // throw.
                this.ata(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches the option records of one product.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getProductOptions", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public ApiProductOptionStruct[] getProductOptions(int productID) {
            // Single argument, wrapped as one element inside the request wrapper.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-522037702 + -1150407497) ^ -1672377865), new object[] {
                        productID});
            // A null entry casts to null, so callers should allow for a null array as well as an
            // empty one.
            return ((ApiProductOptionStruct[])(results[0]));
        }

        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void getProductOptionsAsync(int productID) {
            this.getProductOptionsAsync(productID, null);
        }
        
        /// <summary>
        /// Reuses or creates the cached callback before dispatching.
        /// </summary>
        public void getProductOptionsAsync(int productID, object userState) {
            if ((this.getProductOptionsOperationCompleted == null)) {
                this.getProductOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductOptionsOperationCompleted);
            }
            // The object array holds only productID, matching the blocking call.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1841174954 + -2054088020) ^ 399641092), new object[] {
                        productID}, this.getProductOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// atb is raised with typed arguments that keep the Results array for reading the option
        /// records.
        /// </summary>
        private void OngetProductOptionsOperationCompleted(object arg) {
            if ((this.atb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atb(this, new getProductOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends both description texts in one request; either string may be null, which the
        /// serializer writes as an omitted or nil element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setProductDescriptions", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public bool setProductDescriptions(int productID, string descShort, string descFull) {
            // descShort precedes descFull, and swapping them in the array would swap the texts on
            // the server.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1284254207 ^ -1284317907), new object[] {
                        productID,
                        descShort,
                        descFull});
            // Unboxes the boolean the service returns.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void setProductDescriptionsAsync(int productID, string descShort, string descFull) {
            this.setProductDescriptionsAsync(productID, descShort, descFull, null);
        }
        
        /// <summary>
        /// Lazily creates the callback, then posts the three arguments asynchronously.
        /// </summary>
        public void setProductDescriptionsAsync(int productID, string descShort, string descFull, object userState) {
            if ((this.setProductDescriptionsOperationCompleted == null)) {
                this.setProductDescriptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetProductDescriptionsOperationCompleted);
            }
            // Same argument order as the blocking version.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2033471087 ^ 2033534275), new object[] {
                        productID,
                        descShort,
                        descFull}, this.setProductDescriptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// atc is raised only when set; the typed arguments carry the boolean result inside
        /// Results.
        /// </summary>
        private void OnsetProductDescriptionsOperationCompleted(object arg) {
            if ((this.atc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atc(this, new setProductDescriptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reads one product's full description text.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getProductFullDescription", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getProductFullDescription(int productID) {
            // Blocking call with the product id as the only argument.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-265719740 ^ -265782504), new object[] {
                        productID});
            // A string cast passes null through, so a missing or nil element gives null rather
            // than an empty string.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void getProductFullDescriptionAsync(int productID) {
            this.getProductFullDescriptionAsync(productID, null);
        }
        
        /// <summary>
        /// Same cached-callback dispatch pattern.
        /// </summary>
        public void getProductFullDescriptionAsync(int productID, object userState) {
            if ((this.getProductFullDescriptionOperationCompleted == null)) {
                this.getProductFullDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductFullDescriptionOperationCompleted);
            }
            // The callback field set above routes completion to the handler below.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1713997955 ^ 1713931231), new object[] {
                        productID}, this.getProductFullDescriptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// atd receives typed arguments wrapping the raw results.
        /// </summary>
        private void OngetProductFullDescriptionOperationCompleted(object arg) {
            if ((this.atd != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atd(this, new getProductFullDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Both ids are sent; the product id comes first.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/deleteProductOption", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public void deleteProductOption(int productID, int optionID) {
            // No return value is read; a fault throws SoapException from this call.
            this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(667917889 ^ 667850195), new object[] {
                        productID,
                        optionID});
        }

        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void deleteProductOptionAsync(int productID, int optionID) {
            this.deleteProductOptionAsync(productID, optionID, null);
        }
        
        /// <summary>
        /// Creates the callback once per instance, then starts the call.
        /// </summary>
        public void deleteProductOptionAsync(int productID, int optionID, object userState) {
            if ((this.deleteProductOptionOperationCompleted == null)) {
                this.deleteProductOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteProductOptionOperationCompleted);
            }
            // productID then optionID, as in the blocking method.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1965716915 ^ -1965784609), new object[] {
                        productID,
                        optionID}, this.deleteProductOptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Uses plain AsyncCompletedEventArgs since the operation returns nothing.
        /// </summary>
        private void OndeleteProductOptionOperationCompleted(object arg) {
            if ((this.ate != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Errors reach ate through Error; with no handler attached they are lost.
                this.ate(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Writes a stock amount for a product and option pair.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setStockValue", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void setStockValue(int productID, int optionID, int amount) {
            // Three integers in the order productID, optionID, amount.
            this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1662317388 ^ -1662384376), new object[] {
                        productID,
                        optionID,
                        amount});
        }

        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void setStockValueAsync(int productID, int optionID, int amount) {
            this.setStockValueAsync(productID, optionID, amount, null);
        }
        
        /// <summary>
        /// Lazy callback creation followed by the asynchronous dispatch.
        /// </summary>
        public void setStockValueAsync(int productID, int optionID, int amount, object userState) {
            if ((this.setStockValueOperationCompleted == null)) {
                this.setStockValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetStockValueOperationCompleted);
            }
            // Arguments mirror the blocking method exactly.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1200021013)) ^ 1200084393), new object[] {
                        productID,
                        optionID,
                        amount}, this.setStockValueOperationCompleted, userState);
        }
        
        /// <summary>
        /// atf gets only Error, Cancelled and UserState.
        /// </summary>
        private void OnsetStockValueOperationCompleted(object arg) {
            if ((this.atf != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atf(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a single timestamp argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setDisabledProducts", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public void setDisabledProducts(System.DateTime notModifiedAfter) {
            // XmlSerializer writes the DateTime as xs:dateTime and its Kind decides the offset:
            // Utc adds a Z, Local adds the machine's offset, and Unspecified adds none. The same
            // clock value can therefore mean different instants to the server.
            this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-986062092 - 2144366540) ^ 1164474610), new object[] {
                        notModifiedAfter});
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void setDisabledProductsAsync(System.DateTime notModifiedAfter) {
            this.setDisabledProductsAsync(notModifiedAfter, null);
        }
        
        /// <summary>
        /// Same cached-callback pattern; the DateTime is boxed into the argument array.
        /// </summary>
        public void setDisabledProductsAsync(System.DateTime notModifiedAfter, object userState) {
            if ((this.setDisabledProductsOperationCompleted == null)) {
                this.setDisabledProductsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetDisabledProductsOperationCompleted);
            }
            // The single timestamp is the only element of the argument list.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-533091536 ^ -533159702), new object[] {
                        notModifiedAfter}, this.setDisabledProductsOperationCompleted, userState);
        }
        
        /// <summary>
        /// atg receives a plain AsyncCompletedEventArgs.
        /// </summary>
        private void OnsetDisabledProductsOperationCompleted(object arg) {
            if ((this.atg != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atg(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The flag comes before the product id, unlike most operations here.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setProductEnabled", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void setProductEnabled(bool enabled, int productID) {
            // Keeps enabled first and productID second; swapping them would break the positional
            // match.
            this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1328130414 ^ 1328063850), new object[] {
                        enabled,
                        productID});
        }

        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void setProductEnabledAsync(bool enabled, int productID) {
            this.setProductEnabledAsync(enabled, productID, null);
        }
        
        /// <summary>
        /// Builds the callback on first use, then starts the call.
        /// </summary>
        public void setProductEnabledAsync(bool enabled, int productID, object userState) {
            if ((this.setProductEnabledOperationCompleted == null)) {
                this.setProductEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetProductEnabledOperationCompleted);
            }
            // Same argument order as the blocking method.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((-1497657066 << 5) ^ -680317244), new object[] {
                        enabled,
                        productID}, this.setProductEnabledOperationCompleted, userState);
        }
        
        /// <summary>
        /// ath is raised only if attached.
        /// </summary>
        private void OnsetProductEnabledOperationCompleted(object arg) {
            if ((this.ath != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ath(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only a product id.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setOptionStockToZero", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void setOptionStockToZero(int productID) {
            // The reply is read but discarded; faults still throw.
            this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-790160264 ^ -790228910), new object[] {
                        productID});
        }
        
        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void setOptionStockToZeroAsync(int productID) {
            this.setOptionStockToZeroAsync(productID, null);
        }
        
        /// <summary>
        /// Reuses the cached callback after the first call.
        /// </summary>
        public void setOptionStockToZeroAsync(int productID, object userState) {
            if ((this.setOptionStockToZeroOperationCompleted == null)) {
                this.setOptionStockToZeroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetOptionStockToZeroOperationCompleted);
            }
            // The argument list matches the blocking call.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410277401), new object[] {
                        productID}, this.setOptionStockToZeroOperationCompleted, userState);
        }
        
        /// <summary>
        /// ati receives completion status without a result.
        /// </summary>
        private void OnsetOptionStockToZeroOperationCompleted(object arg) {
            if ((this.ati != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ati(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reads the stock amount for one option of one product.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getStockValue", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int getStockValue(int productID, int optionID) {
            // The product id is sent first, then the option id.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-927900915 ^ -927967397), new object[] {
                        productID,
                        optionID});
            // Unboxes the integer amount returned by the service.
            return ((int)(results[0]));
        }

        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void getStockValueAsync(int productID, int optionID) {
            this.getStockValueAsync(productID, optionID, null);
        }
        
        /// <summary>
        /// Same lazy-callback dispatch.
        /// </summary>
        public void getStockValueAsync(int productID, int optionID, object userState) {
            if ((this.getStockValueOperationCompleted == null)) {
                this.getStockValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetStockValueOperationCompleted);
            }
            // Arguments follow the blocking method's order.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(680398908 + 48945806) ^ 729409180), new object[] {
                        productID,
                        optionID}, this.getStockValueOperationCompleted, userState);
        }
        
        /// <summary>
        /// atj gets typed arguments holding the raw Results.
        /// </summary>
        private void OngetStockValueOperationCompleted(object arg) {
            if ((this.atj != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atj(this, new getStockValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reads one aggregate stock number for a product.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getStockValueTotal", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public int getStockValueTotal(int productID) {
            // Only productID is sent.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1528168471 ^ 1528237155), new object[] {
                        productID});
            // Unboxes the integer at results index 0.
            return ((int)(results[0]));
        }

        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void getStockValueTotalAsync(int productID) {
            this.getStockValueTotalAsync(productID, null);
        }
        
        /// <summary>
        /// Caches the callback, then posts the call.
        /// </summary>
        public void getStockValueTotalAsync(int productID, object userState) {
            if ((this.getStockValueTotalOperationCompleted == null)) {
                this.getStockValueTotalOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetStockValueTotalOperationCompleted);
            }
            // The single-element argument list matches the blocking call.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(680398908 + 48945806) ^ 729409214), new object[] {
                        productID}, this.getStockValueTotalOperationCompleted, userState);
        }
        
        /// <summary>
        /// atk receives typed completion arguments.
        /// </summary>
        private void OngetStockValueTotalOperationCompleted(object arg) {
            if ((this.atk != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atk(this, new getStockValueTotalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The base64Binary data type makes the serializer send the bytes as Base64 text inside the
        /// element, which grows the payload by about a third; a 3000-byte image becomes 4000
        /// characters.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/addProductImage", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool addProductImage(int productID, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] abyte, bool drawWaterMark) {
            // The whole image is encoded into the request in memory before sending, so large
            // arrays cost memory in proportion to their size.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-951040804 ^ 950974399), new object[] {
                        productID,
                        abyte,
                        drawWaterMark});
            // Unboxes the boolean result.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void addProductImageAsync(int productID, byte[] abyte, bool drawWaterMark) {
            this.addProductImageAsync(productID, abyte, drawWaterMark, null);
        }
        
        /// <summary>
        /// The byte array is serialized later on a worker thread, so it should not be changed until
        /// completion.
        /// </summary>
        public void addProductImageAsync(int productID, byte[] abyte, bool drawWaterMark, object userState) {
            if ((this.addProductImageOperationCompleted == null)) {
                this.addProductImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddProductImageOperationCompleted);
            }
            // Same argument order: productID, image bytes, watermark flag.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1404554194 + 1722664170) ^ -1167811552), new object[] {
                        productID,
                        abyte,
                        drawWaterMark}, this.addProductImageOperationCompleted, userState);
        }
        
        /// <summary>
        /// atl receives typed arguments wrapping Results.
        /// </summary>
        private void OnaddProductImageOperationCompleted(object arg) {
            if ((this.atl != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atl(this, new addProductImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the product id.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/removeProductImages", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void removeProductImages(int productID) {
            // No result is read; a fault throws from this call.
            this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1007504707 ^ 1007436285), new object[] {
                        productID});
        }

        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void removeProductImagesAsync(int productID) {
            this.removeProductImagesAsync(productID, null);
        }
        
        /// <summary>
        /// Creates the callback once, then dispatches.
        /// </summary>
        public void removeProductImagesAsync(int productID, object userState) {
            if ((this.removeProductImagesOperationCompleted == null)) {
                this.removeProductImagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnremoveProductImagesOperationCompleted);
            }
            // The argument list holds just productID.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1575455216 ^ -1575388498), new object[] {
                        productID}, this.removeProductImagesOperationCompleted, userState);
        }
        
        /// <summary>
        /// atm gets completion status only.
        /// </summary>
        private void OnremoveProductImagesOperationCompleted(object arg) {
            if ((this.atm != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atm(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A filtered, paged listing; producer, category and the modification window are all sent
        /// on every call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getProductsList", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public ApiProductStruct[] getProductsList(int producerID, int categoryID, System.DateTime modifiedAfter, System.DateTime modifiedBefore, int page, int pageSize) {
            // Both DateTime bounds are serialized with their Kind, so mixing Local and Utc values
            // shifts the window relative to each other.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-533091536 ^ -533157928), new object[] {
                        producerID,
                        categoryID,
                        modifiedAfter,
                        modifiedBefore,
                        page,
                        pageSize});
            // A null entry casts to null; a page beyond the data may come back null or empty,
            // depending on the service.
            return ((ApiProductStruct[])(results[0]));
        }

        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void getProductsListAsync(int producerID, int categoryID, System.DateTime modifiedAfter, System.DateTime modifiedBefore, int page, int pageSize) {
            this.getProductsListAsync(producerID, categoryID, modifiedAfter, modifiedBefore, page, pageSize, null);
        }
        
        /// <summary>
        /// Same lazy-callback pattern with six arguments.
        /// </summary>
        public void getProductsListAsync(int producerID, int categoryID, System.DateTime modifiedAfter, System.DateTime modifiedBefore, int page, int pageSize, object userState) {
            if ((this.getProductsListOperationCompleted == null)) {
                this.getProductsListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductsListOperationCompleted);
            }
            // Argument order must stay producerID, categoryID, modifiedAfter, modifiedBefore,
            // page, pageSize to match the blocking operation.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1967875567 + 721322830) ^ -1605835307), new object[] {
                        producerID,
                        categoryID,
                        modifiedAfter,
                        modifiedBefore,
                        page,
                        pageSize}, this.getProductsListOperationCompleted, userState);
        }
        
        /// <summary>
        /// atn is raised only when set; the typed arguments hold the result array inside Results.
        /// </summary>
        private void OngetProductsListOperationCompleted(object arg) {
            if ((this.atn != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atn(this, new getProductsListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
