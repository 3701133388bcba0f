#pragma warning disable 1591

namespace subiekt2sklep.pl.goshop.emo.www {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class Connector : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Blocking count of products for the given producer, category and modification window.
        /// Literal use with Wrapped style puts the four arguments inside one element in the SOAP
        /// body. The header attribute makes the framework read the ConnectorAuthValue member and
        /// send its value as a SOAP header with this request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getProductsListCount", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public int getProductsListCount(int producerID, int categoryID, System.DateTime modifiedAfter, System.DateTime modifiedBefore) {
            // Invoke takes a method name, computed here at run time, and uses it to look up this
            // proxy's SOAP metadata for the call. The array must list the arguments in the same
            // order as the method's parameters, because they are matched by position.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1128437972 ^ -1128502746), new object[] {
                        producerID,
                        categoryID,
                        modifiedAfter,
                        modifiedBefore});
            // results holds the decoded return values, and element zero is the count, unboxed to
            // int. A SOAP fault surfaces as an exception from Invoke, so this line only runs on a
            // normal reply.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so completions of overlapping calls made through this overload
        /// can't be told apart by their state object.
        /// </summary>
        public void getProductsListCountAsync(int producerID, int categoryID, System.DateTime modifiedAfter, System.DateTime modifiedBefore) {
            // Delegates to the full overload so the callback setup lives in one place.
            this.getProductsListCountAsync(producerID, categoryID, modifiedAfter, modifiedBefore, null);
        }
        
        /// <summary>
        /// Returns as soon as the request is started. The count arrives later through
        /// getProductsListCountCompleted, with userState handed back unchanged in the event
        /// arguments.
        /// </summary>
        public void getProductsListCountAsync(int producerID, int categoryID, System.DateTime modifiedAfter, System.DateTime modifiedBefore, object userState) {
            // The callback delegate is created only on the first call and kept in a field, so
            // later calls reuse the same instance.
            if ((this.getProductsListCountOperationCompleted == null)) {
                this.getProductsListCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductsListCountOperationCompleted);
            }
            // InvokeAsync sends the same argument layout as the blocking call. When the exchange
            // ends, it posts the stored callback through the synchronization context captured when
            // the call started, for example a UI thread.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1199695868 ^ 1199631094), new object[] {
                        producerID,
                        categoryID,
                        modifiedAfter,
                        modifiedBefore}, this.getProductsListCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback. The cast below assumes arg is the InvokeCompletedEventArgs produced
        /// by InvokeAsync, which carries the results, any error, the cancel flag and the user
        /// state.
        /// </summary>
        private void OngetProductsListCountOperationCompleted(object arg) {
            // If nothing subscribes to the event, the outcome, including any error, is dropped
            // without notice.
            if ((this.getProductsListCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results, Error, Cancelled and UserState through unchanged, so a handler
                // should check Error and Cancelled before it reads the count.
                this.getProductsListCountCompleted(this, new getProductsListCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking update of one product. Because the style is wrapped, each of the ten values
        /// goes out as a child element named after its parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/updateProduct", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool updateProduct(int productID, string productName, decimal price, int taxRate, int categoryID, int producerID, string catalogNumber, bool active, string outerID, decimal weight) {
            // This order (productID, productName, price, taxRate, categoryID, producerID,
            // catalogNumber, active, outerID, weight) must mirror the signature. Swapping two
            // values of the same type, such as categoryID and producerID, would still compile but
            // send wrong data.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(665895765 ^ 665964131), new object[] {
                        productID,
                        productName,
                        price,
                        taxRate,
                        categoryID,
                        producerID,
                        catalogNumber,
                        active,
                        outerID,
                        weight});
            // The bool reply is unboxed from the first result. A false reply is returned as is and
            // raises no exception here, so callers must test it themselves.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState to the full overload.
        /// </summary>
        public void updateProductAsync(int productID, string productName, decimal price, int taxRate, int categoryID, int producerID, string catalogNumber, bool active, string outerID, decimal weight) {
            this.updateProductAsync(productID, productName, price, taxRate, categoryID, producerID, catalogNumber, active, outerID, weight, null);
        }
        
        /// <summary>
        /// Non-blocking update. The outcome is reported only through updateProductCompleted.
        /// </summary>
        public void updateProductAsync(int productID, string productName, decimal price, int taxRate, int categoryID, int producerID, string catalogNumber, bool active, string outerID, decimal weight, object userState) {
            // Creates the shared callback once. Every later call, whatever its arguments, reuses
            // it.
            if ((this.updateProductOperationCompleted == null)) {
                this.updateProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateProductOperationCompleted);
            }
            // Sends the same ten values in the same order as the blocking call. The stored
            // callback runs when the response or the failure arrives.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-951040804 ^ 950973973), new object[] {
                        productID,
                        productName,
                        price,
                        taxRate,
                        categoryID,
                        producerID,
                        catalogNumber,
                        active,
                        outerID,
                        weight}, this.updateProductOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework's completion data into the typed event for this operation.
        /// </summary>
        private void OnupdateProductOperationCompleted(object arg) {
            if ((this.updateProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Nothing is raised when no handler is attached, so a failed update would then go
                // unnoticed.
                this.updateProductCompleted(this, new updateProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking fetch of a string array for one product. The framework builds the array from
        /// the repeated elements in the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getImageList", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public string[] getImageList(int productID) {
            // The only argument is the product id, sent as a one-element array.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1461349054)) ^ 1461413866), new object[] {
                        productID});
            // The cast passes a null element through as a null array, so callers should be ready
            // for null as well as an empty array.
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void getImageListAsync(int productID) {
            this.getImageListAsync(productID, null);
        }
        
        /// <summary>
        /// Starts the fetch without blocking. The array is delivered later through
        /// getImageListCompleted.
        /// </summary>
        public void getImageListAsync(int productID, object userState) {
            // The callback is created lazily and kept for reuse.
            if ((this.getImageListOperationCompleted == null)) {
                this.getImageListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImageListOperationCompleted);
            }
            // Same single argument as the blocking form. Completion goes through the stored
            // callback.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-533091536 ^ -533158300), new object[] {
                        productID}, this.getImageListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured context after the exchange finishes.
        /// </summary>
        private void OngetImageListOperationCompleted(object arg) {
            if ((this.getImageListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results, error, cancel flag and state to the typed event
                // arguments.
                this.getImageListCompleted(this, new getImageListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking fetch of a second string array for the same product id. It is a separate
        /// request from getImageList, so if the product changes between the two calls, the arrays
        /// come from different moments.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getImageListMD5", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] getImageListMD5(int productID) {
            // Sends only productID, in the first and only position.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1799170984 ^ 1799104216), new object[] {
                        productID});
            // As with getImageList, a null element becomes a null array rather than an empty one.
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void getImageListMD5Async(int productID) {
            this.getImageListMD5Async(productID, null);
        }
        
        /// <summary>
        /// Non-blocking form. The array arrives through getImageListMD5Completed.
        /// </summary>
        public void getImageListMD5Async(int productID, object userState) {
            // The callback delegate is built once per proxy instance.
            if ((this.getImageListMD5OperationCompleted == null)) {
                this.getImageListMD5OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetImageListMD5OperationCompleted);
            }
            // Starts the call with the same argument as the blocking version.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-923388974 ^ -923320670), new object[] {
                        productID}, this.getImageListMD5OperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the array fetch. It raises nothing when no one has subscribed.
        /// </summary>
        private void OngetImageListMD5OperationCompleted(object arg) {
            if ((this.getImageListMD5Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler receives the array inside the typed event arguments, along with any
                // error or cancellation.
                this.getImageListMD5Completed(this, new getImageListMD5CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking move of a product, identified by its numeric id, into a category. The result is
        /// a bool reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setProductCategory", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public bool setProductCategory(int productID, int categoryID) {
            // The product id comes first and the category id second. Both are int, so reversing
            // them would compile without warning.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1678270698 >> 5 ^ 52514453), new object[] {
                        productID,
                        categoryID});
            // The first result is unboxed to bool. A fault throws from Invoke instead of returning
            // false.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void setProductCategoryAsync(int productID, int categoryID) {
            this.setProductCategoryAsync(productID, categoryID, null);
        }
        
        /// <summary>
        /// Non-blocking form, reported through setProductCategoryCompleted.
        /// </summary>
        public void setProductCategoryAsync(int productID, int categoryID, object userState) {
            // Reuses one callback for every call on this instance.
            if ((this.setProductCategoryOperationCompleted == null)) {
                this.setProductCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetProductCategoryOperationCompleted);
            }
            // Sends productID and categoryID in the same order as the blocking method.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1696671346 >> 6 ^ -26577164), new object[] {
                        productID,
                        categoryID}, this.setProductCategoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the completion data into the typed event for this operation.
        /// </summary>
        private void OnsetProductCategoryOperationCompleted(object arg) {
            if ((this.setProductCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed along so the handler can read the bool reply, but only after
                // checking Error.
                this.setProductCategoryCompleted(this, new setProductCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking price change with no return value. Success is signalled only by the absence of
        /// an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setProductPrice", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public void setProductPrice(int productID, decimal price) {
            // The returned array is ignored because the operation defines no result. The decimal
            // price keeps its exact value when serialized, with no binary floating-point rounding.
            this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1007504707 ^ 1007436025), new object[] {
                        productID,
                        price});
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void setProductPriceAsync(int productID, decimal price) {
            this.setProductPriceAsync(productID, price, null);
        }
        
        /// <summary>
        /// Non-blocking price change, reported through setProductPriceCompleted.
        /// </summary>
        public void setProductPriceAsync(int productID, decimal price, object userState) {
            // Created once, then reused for each later price change on this instance.
            if ((this.setProductPriceOperationCompleted == null)) {
                this.setProductPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetProductPriceOperationCompleted);
            }
            // Sends productID and price in signature order. The stored callback fires when the
            // request finishes.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1008662170 ^ -1008728868), new object[] {
                        productID,
                        price}, this.setProductPriceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for an operation without a result.
        /// </summary>
        private void OnsetProductPriceOperationCompleted(object arg) {
            if ((this.setProductPriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the plain AsyncCompletedEventArgs and leaves out Results, because there is
                // no return value to pass on. The handler can only see Error, Cancelled and
                // UserState.
                this.setProductPriceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Like setProductCategory, but it selects the product by a string outerID instead of a
        /// numeric id. The bool reply comes back in the same way.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setProductCategoryOnOuterID", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public bool setProductCategoryOnOuterID(string outerID, int categoryID) {
            // The string outerID goes first and the int category second, matching the signature.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2057204463 ^ -2057273139), new object[] {
                        outerID,
                        categoryID});
            // Unboxes the bool reply. A fault throws before this line is reached.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void setProductCategoryOnOuterIDAsync(string outerID, int categoryID) {
            this.setProductCategoryOnOuterIDAsync(outerID, categoryID, null);
        }
        
        /// <summary>
        /// Non-blocking form, reported through setProductCategoryOnOuterIDCompleted.
        /// </summary>
        public void setProductCategoryOnOuterIDAsync(string outerID, int categoryID, object userState) {
            // The callback is built lazily and shared by all calls to this operation.
            if ((this.setProductCategoryOnOuterIDOperationCompleted == null)) {
                this.setProductCategoryOnOuterIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetProductCategoryOnOuterIDOperationCompleted);
            }
            // Same two arguments, in the same order as the blocking call.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(473096285 ^ -2070245686 ^ -1733729461), new object[] {
                        outerID,
                        categoryID}, this.setProductCategoryOnOuterIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler. Its cast relies on arg coming from InvokeAsync.
        /// </summary>
        private void OnsetProductCategoryOnOuterIDOperationCompleted(object arg) {
            if ((this.setProductCategoryOnOuterIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw results to the typed event arguments along with any error.
                this.setProductCategoryOnOuterIDCompleted(this, new setProductCategoryOnOuterIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking fetch of the positions of one order, returned as an array of
        /// ApiOrderPositionStruct.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getOrderPositions", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public ApiOrderPositionStruct[] getOrderPositions(int orderID) {
            // The single argument is the order id.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-84496049 ^ -84426919), new object[] {
                        orderID});
            // The cast expects the first result to be an ApiOrderPositionStruct array. A null
            // element stays null.
            return ((ApiOrderPositionStruct[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void getOrderPositionsAsync(int orderID) {
            this.getOrderPositionsAsync(orderID, null);
        }
        
        /// <summary>
        /// Non-blocking form. The positions arrive through getOrderPositionsCompleted.
        /// </summary>
        public void getOrderPositionsAsync(int orderID, object userState) {
            // Creates the callback once, on first use.
            if ((this.getOrderPositionsOperationCompleted == null)) {
                this.getOrderPositionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOrderPositionsOperationCompleted);
            }
            // Starts the request with the order id. The stored callback runs when it ends.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-790160264 ^ -790228370), new object[] {
                        orderID}, this.getOrderPositionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after the exchange and forwards the outcome only if a handler is attached.
        /// </summary>
        private void OngetOrderPositionsOperationCompleted(object arg) {
            if ((this.getOrderPositionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The positions, error, cancel flag and state are passed through unchanged.
                this.getOrderPositionsCompleted(this, new getOrderPositionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking fetch of one order header as an ApiOrderStruct. getOrderPositions must be
        /// called separately to get its lines.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getOrder", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApiOrderStruct getOrder(int orderID) {
            // Sends the order id as the only argument.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1906105330 ^ -1906169294), new object[] {
                        orderID});
            // Casts the first result to ApiOrderStruct.
            return ((ApiOrderStruct)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void getOrderAsync(int orderID) {
            this.getOrderAsync(orderID, null);
        }
        
        /// <summary>
        /// Non-blocking form, reported through getOrderCompleted.
        /// </summary>
        public void getOrderAsync(int orderID, object userState) {
            // The callback is kept in a field so repeated order fetches don't allocate a new
            // delegate.
            if ((this.getOrderOperationCompleted == null)) {
                this.getOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOrderOperationCompleted);
            }
            // Same argument as the blocking call.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(324170146 ^ 324239262), new object[] {
                        orderID}, this.getOrderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the order fetch.
        /// </summary>
        private void OngetOrderOperationCompleted(object arg) {
            if ((this.getOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler reads the order from the typed arguments after checking Error and
                // Cancelled.
                this.getOrderCompleted(this, new getOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking change of an order's state to stateID. The state ids available can be read with
        /// getOrderStateList.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/setOrderState", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public bool setOrderState(int orderID, int stateID) {
            // orderID comes first and stateID second. Both are int, so the order must not be
            // swapped.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(328089985 ^ 328159185), new object[] {
                        orderID,
                        stateID});
            // Unboxes the bool reply from the first result.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void setOrderStateAsync(int orderID, int stateID) {
            this.setOrderStateAsync(orderID, stateID, null);
        }
        
        /// <summary>
        /// Non-blocking state change, reported through setOrderStateCompleted.
        /// </summary>
        public void setOrderStateAsync(int orderID, int stateID, object userState) {
            // The callback is created lazily and reused.
            if ((this.setOrderStateOperationCompleted == null)) {
                this.setOrderStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetOrderStateOperationCompleted);
            }
            // Sends orderID and stateID in signature order.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410276963), new object[] {
                        orderID,
                        stateID}, this.setOrderStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler. It drops the outcome if no one subscribes.
        /// </summary>
        private void OnsetOrderStateOperationCompleted(object arg) {
            if ((this.setOrderStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the bool reply and any error to the typed event.
                this.setOrderStateCompleted(this, new setOrderStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking call that records a payment amount against an order and returns a bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/addOrderPayment", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool addOrderPayment(int orderID, decimal payment) {
            // The payment is a decimal, so an amount such as 19.99 goes out exactly as written.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(494219764 + 174255927) ^ 668544837), new object[] {
                        orderID,
                        payment});
            // Unboxes the bool reply. A false reply is not turned into an exception.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void addOrderPaymentAsync(int orderID, decimal payment) {
            this.addOrderPaymentAsync(orderID, payment, null);
        }
        
        /// <summary>
        /// Non-blocking form, reported through addOrderPaymentCompleted. Starting it twice for the
        /// same order sends two separate requests.
        /// </summary>
        public void addOrderPaymentAsync(int orderID, decimal payment, object userState) {
            // Builds the shared callback on first use.
            if ((this.addOrderPaymentOperationCompleted == null)) {
                this.addOrderPaymentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddOrderPaymentOperationCompleted);
            }
            // Same two arguments as the blocking call, in the same order.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1435070091)) ^ 1435001061), new object[] {
                        orderID,
                        payment}, this.addOrderPaymentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the payment call.
        /// </summary>
        private void OnaddOrderPaymentOperationCompleted(object arg) {
            if ((this.addOrderPaymentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results, error, cancel flag and state unchanged.
                this.addOrderPaymentCompleted(this, new addOrderPaymentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking, paged fetch of orders filtered by addedBefore and orderState. Used with
        /// getOrderListCount and the same filters, the count gives the number of pages, for example
        /// 45 orders with pageSize 20 needs 3 pages. Whether the first page is 0 or 1 is not set in
        /// this class.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getOrderList", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApiOrderStruct[] getOrderList(System.DateTime addedBefore, int orderState, int page, int pageSize) {
            // The arguments go out as addedBefore, orderState, page, pageSize, matching the
            // signature.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1199695868 ^ 1199630700), new object[] {
                        addedBefore,
                        orderState,
                        page,
                        pageSize});
            // Casts the first result to an ApiOrderStruct array. A page past the end is handled by
            // the server, not here.
            return ((ApiOrderStruct[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void getOrderListAsync(System.DateTime addedBefore, int orderState, int page, int pageSize) {
            this.getOrderListAsync(addedBefore, orderState, page, pageSize, null);
        }
        
        /// <summary>
        /// Non-blocking page fetch. Each page arrives through getOrderListCompleted, and userState
        /// can tag which page a completion belongs to.
        /// </summary>
        public void getOrderListAsync(System.DateTime addedBefore, int orderState, int page, int pageSize, object userState) {
            // The callback is created once and reused for every page request.
            if ((this.getOrderListOperationCompleted == null)) {
                this.getOrderListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOrderListOperationCompleted);
            }
            // Starts the request with the same four values in the same order.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(753739237 << 3 ^ 1734877624), new object[] {
                        addedBefore,
                        orderState,
                        page,
                        pageSize}, this.getOrderListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for a page of orders.
        /// </summary>
        private void OngetOrderListOperationCompleted(object arg) {
            if ((this.getOrderListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the page array and any error to the typed event.
                this.getOrderListCompleted(this, new getOrderListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Paged fetch with the same parameter shape as getOrderList, except that its first
        /// parameter is addedAfter rather than addedBefore. Reusing a getOrderList call with this
        /// operation therefore reverses the date filter's direction.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getOrderListNullOuterID", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public ApiOrderStruct[] getOrderListNullOuterID(System.DateTime addedAfter, int orderState, int page, int pageSize) {
            // The date comes first, followed by orderState, page and pageSize.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1149916922 ^ 1149982806), new object[] {
                        addedAfter,
                        orderState,
                        page,
                        pageSize});
            // Casts the first result to an ApiOrderStruct array.
            return ((ApiOrderStruct[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void getOrderListNullOuterIDAsync(System.DateTime addedAfter, int orderState, int page, int pageSize) {
            this.getOrderListNullOuterIDAsync(addedAfter, orderState, page, pageSize, null);
        }
        
        /// <summary>
        /// Non-blocking form, reported through getOrderListNullOuterIDCompleted.
        /// </summary>
        public void getOrderListNullOuterIDAsync(System.DateTime addedAfter, int orderState, int page, int pageSize, object userState) {
            // The callback is built lazily and shared by all calls.
            if ((this.getOrderListNullOuterIDOperationCompleted == null)) {
                this.getOrderListNullOuterIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOrderListNullOuterIDOperationCompleted);
            }
            // Same four arguments in signature order.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1647623254 >> 5 ^ -51424079), new object[] {
                        addedAfter,
                        orderState,
                        page,
                        pageSize}, this.getOrderListNullOuterIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler. Its cast assumes arg comes from InvokeAsync.
        /// </summary>
        private void OngetOrderListNullOuterIDOperationCompleted(object arg) {
            if ((this.getOrderListNullOuterIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the orders, error, cancel flag and state to the typed event.
                this.getOrderListNullOuterIDCompleted(this, new getOrderListNullOuterIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking count of orders matching addedBefore and orderState. It takes the same filters
        /// as getOrderList, so the two can be combined to plan paging.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getOrderListCount", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public int getOrderListCount(System.DateTime addedBefore, int orderState) {
            // Sends the two filters in signature order.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1110435163 >> 1 ^ 555154547), new object[] {
                        addedBefore,
                        orderState});
            // Unboxes the int count from the first result.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void getOrderListCountAsync(System.DateTime addedBefore, int orderState) {
            this.getOrderListCountAsync(addedBefore, orderState, null);
        }
        
        /// <summary>
        /// Non-blocking count, reported through getOrderListCountCompleted.
        /// </summary>
        public void getOrderListCountAsync(System.DateTime addedBefore, int orderState, object userState) {
            // The callback is created only once.
            if ((this.getOrderListCountOperationCompleted == null)) {
                this.getOrderListCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOrderListCountOperationCompleted);
            }
            // Same two filter arguments as the blocking form.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1575455216 ^ -1575388978), new object[] {
                        addedBefore,
                        orderState}, this.getOrderListCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the count.
        /// </summary>
        private void OngetOrderListCountOperationCompleted(object arg) {
            if ((this.getOrderListCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler gets the count only through the typed arguments, after checking
                // Error.
                this.getOrderListCountCompleted(this, new getOrderListCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking fetch of the order states, which supply the values setOrderState and the
        /// order-list filters take.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getOrderStateList", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApiOrderStateStruct[] getOrderStateList() {
            // There are no parameters, so an empty array is passed to Invoke instead of null.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1575455216 ^ -1575388908), new object[0]);
            // Casts the first result to an ApiOrderStateStruct array.
            return ((ApiOrderStateStruct[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void getOrderStateListAsync() {
            this.getOrderStateListAsync(null);
        }
        
        /// <summary>
        /// Non-blocking form, reported through getOrderStateListCompleted.
        /// </summary>
        public void getOrderStateListAsync(object userState) {
            // The callback delegate is built once per instance.
            if ((this.getOrderStateListOperationCompleted == null)) {
                this.getOrderStateListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOrderStateListOperationCompleted);
            }
            // Also sends an empty argument array.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1007504707 ^ 1007436359), new object[0], this.getOrderStateListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the state list.
        /// </summary>
        private void OngetOrderStateListOperationCompleted(object arg) {
            if ((this.getOrderStateListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the states, error, cancel flag and state object through unchanged.
                this.getOrderStateListCompleted(this, new getOrderStateListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking, paged fetch of customers created after createdAfter. It follows the same page
        /// and pageSize pattern as the order lists.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getCustomers", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApiCustomerStruct[] getCustomers(System.DateTime createdAfter, int page, int pageSize) {
            // The arguments go out as createdAfter, page, pageSize.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(941202851 ^ 941134473), new object[] {
                        createdAfter,
                        page,
                        pageSize});
            // Casts the first result to an ApiCustomerStruct array.
            return ((ApiCustomerStruct[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void getCustomersAsync(System.DateTime createdAfter, int page, int pageSize) {
            this.getCustomersAsync(createdAfter, page, pageSize, null);
        }
        
        /// <summary>
        /// Non-blocking page fetch, reported through getCustomersCompleted.
        /// </summary>
        public void getCustomersAsync(System.DateTime createdAfter, int page, int pageSize, object userState) {
            // The callback is created lazily and reused for every page.
            if ((this.getCustomersOperationCompleted == null)) {
                this.getCustomersOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomersOperationCompleted);
            }
            // Same three arguments in signature order.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1654867668 + -390412508) ^ -2045341830), new object[] {
                        createdAfter,
                        page,
                        pageSize}, this.getCustomersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for a page of customers.
        /// </summary>
        private void OngetCustomersOperationCompleted(object arg) {
            if ((this.getCustomersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the customer array and any error to the typed event.
                this.getCustomersCompleted(this, new getCustomersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking fetch of a single customer by numeric id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/getCustomer", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        public ApiCustomerStruct getCustomer(int customerID) {
            // Sends the customer id as the only argument.
            object[] results = this.Invoke(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2103636848 - -1552405244) ^ -638858966), new object[] {
                        customerID});
            // Casts the first result to ApiCustomerStruct.
            return ((ApiCustomerStruct)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState.
        /// </summary>
        public void getCustomerAsync(int customerID) {
            this.getCustomerAsync(customerID, null);
        }
        
        /// <summary>
        /// Non-blocking form, reported through getCustomerCompleted.
        /// </summary>
        public void getCustomerAsync(int customerID, object userState) {
            // The callback is created once and kept in its field.
            if ((this.getCustomerOperationCompleted == null)) {
                this.getCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomerOperationCompleted);
            }
            // Same single argument as the blocking call.
            this.InvokeAsync(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1435070091)) ^ 1435001293), new object[] {
                        customerID}, this.getCustomerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the customer fetch. It raises nothing when no handler is
        /// attached.
        /// </summary>
        private void OngetCustomerOperationCompleted(object arg) {
            if ((this.getCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler receives the customer, error, cancel flag and state in the typed
                // arguments.
                this.getCustomerCompleted(this, new getCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
