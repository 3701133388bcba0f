namespace subiekt2sklep.pl.goshop.emo.www {
    using System;
    
    
    public partial class Connector : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event checkOptionExistingCompletedEventHandler checkOptionExistingCompleted {
            add {
                this.aum = (checkOptionExistingCompletedEventHandler)System.Delegate.Combine(this.aum, value);
            }
            remove {
                this.aum = (checkOptionExistingCompletedEventHandler)System.Delegate.Remove(this.aum, value);
            }
        }

        /// <remarks/>
        public event getProductIDCompletedEventHandler getProductIDCompleted {
            add {
                this.aun = (getProductIDCompletedEventHandler)System.Delegate.Combine(this.aun, value);
            }
            remove {
                this.aun = (getProductIDCompletedEventHandler)System.Delegate.Remove(this.aun, value);
            }
        }
        
        /// <remarks/>
        public event getProductIDOnCatalogNumerCompletedEventHandler getProductIDOnCatalogNumerCompleted {
            add {
                this.auo = (getProductIDOnCatalogNumerCompletedEventHandler)System.Delegate.Combine(this.auo, value);
            }
            remove {
                this.auo = (getProductIDOnCatalogNumerCompletedEventHandler)System.Delegate.Remove(this.auo, value);
            }
        }
        
        /// <remarks/>
        public event setProductOuterIDCompletedEventHandler setProductOuterIDCompleted {
            add {
                this.aup = (setProductOuterIDCompletedEventHandler)System.Delegate.Combine(this.aup, value);
            }
            remove {
                this.aup = (setProductOuterIDCompletedEventHandler)System.Delegate.Remove(this.aup, value);
            }
        }
        
        /// <remarks/>
        public event checkProductImageMD5CompletedEventHandler checkProductImageMD5Completed {
            add {
                this.auq = (checkProductImageMD5CompletedEventHandler)System.Delegate.Combine(this.auq, value);
            }
            remove {
                this.auq = (checkProductImageMD5CompletedEventHandler)System.Delegate.Remove(this.auq, value);
            }
        }
        
        /// <remarks/>
        public event getOrderIDCompletedEventHandler getOrderIDCompleted {
            add {
                this.aur = (getOrderIDCompletedEventHandler)System.Delegate.Combine(this.aur, value);
            }
            remove {
                this.aur = (getOrderIDCompletedEventHandler)System.Delegate.Remove(this.aur, value);
            }
        }
        
        /// <remarks/>
        public event setOrderOuterIDCompletedEventHandler setOrderOuterIDCompleted {
            add {
                this.aus = (setOrderOuterIDCompletedEventHandler)System.Delegate.Combine(this.aus, value);
            }
            remove {
                this.aus = (setOrderOuterIDCompletedEventHandler)System.Delegate.Remove(this.aus, value);
            }
        }
        
        /// <remarks/>
        public event setOrderStateOnOuterIDCompletedEventHandler setOrderStateOnOuterIDCompleted {
            add {
                this.aut = (setOrderStateOnOuterIDCompletedEventHandler)System.Delegate.Combine(this.aut, value);
            }
            remove {
                this.aut = (setOrderStateOnOuterIDCompletedEventHandler)System.Delegate.Remove(this.aut, value);
            }
        }
        
        /// <remarks/>
        public event doAuthCompletedEventHandler doAuthCompleted {
            add {
                this.auu = (doAuthCompletedEventHandler)System.Delegate.Combine(this.auu, value);
            }
            remove {
                this.auu = (doAuthCompletedEventHandler)System.Delegate.Remove(this.auu, value);
            }
        }
        
        /// <remarks/>
        public event addProducerCompletedEventHandler addProducerCompleted {
            add {
                this.auv = (addProducerCompletedEventHandler)System.Delegate.Combine(this.auv, value);
            }
            remove {
                this.auv = (addProducerCompletedEventHandler)System.Delegate.Remove(this.auv, value);
            }
        }
        
        /// <remarks/>
        public event getProducersCompletedEventHandler getProducersCompleted {
            add {
                this.auw = (getProducersCompletedEventHandler)System.Delegate.Combine(this.auw, value);
            }
            remove {
                this.auw = (getProducersCompletedEventHandler)System.Delegate.Remove(this.auw, value);
            }
        }
        
        /// <remarks/>
        public event updateProducerCompletedEventHandler updateProducerCompleted {
            add {
                this.aux = (updateProducerCompletedEventHandler)System.Delegate.Combine(this.aux, value);
            }
            remove {
                this.aux = (updateProducerCompletedEventHandler)System.Delegate.Remove(this.aux, value);
            }
        }

        /// <remarks/>
        public event addCategoryCompletedEventHandler addCategoryCompleted {
            add {
                this.auy = (addCategoryCompletedEventHandler)System.Delegate.Combine(this.auy, value);
            }
            remove {
                this.auy = (addCategoryCompletedEventHandler)System.Delegate.Remove(this.auy, value);
            }
        }
        
        /// <remarks/>
        public event setCategoryOuterIDCompletedEventHandler setCategoryOuterIDCompleted {
            add {
                this.auz = (setCategoryOuterIDCompletedEventHandler)System.Delegate.Combine(this.auz, value);
            }
            remove {
                this.auz = (setCategoryOuterIDCompletedEventHandler)System.Delegate.Remove(this.auz, value);
            }
        }
        
        /// <remarks/>
        public event getCategoryIDCompletedEventHandler getCategoryIDCompleted {
            add {
                this.ava = (getCategoryIDCompletedEventHandler)System.Delegate.Combine(this.ava, value);
            }
            remove {
                this.ava = (getCategoryIDCompletedEventHandler)System.Delegate.Remove(this.ava, value);
            }
        }
        
        /// <remarks/>
        public event updateCategoryCompletedEventHandler updateCategoryCompleted {
            add {
                this.avb = (updateCategoryCompletedEventHandler)System.Delegate.Combine(this.avb, value);
            }
            remove {
                this.avb = (updateCategoryCompletedEventHandler)System.Delegate.Remove(this.avb, value);
            }
        }
        
        /// <remarks/>
        public event deleteCategoryCompletedEventHandler deleteCategoryCompleted {
            add {
                this.avc = (deleteCategoryCompletedEventHandler)System.Delegate.Combine(this.avc, value);
            }
            remove {
                this.avc = (deleteCategoryCompletedEventHandler)System.Delegate.Remove(this.avc, value);
            }
        }
        
        /// <remarks/>
        public event getCategoryListCompletedEventHandler getCategoryListCompleted {
            add {
                this.avd = (getCategoryListCompletedEventHandler)System.Delegate.Combine(this.avd, value);
            }
            remove {
                this.avd = (getCategoryListCompletedEventHandler)System.Delegate.Remove(this.avd, value);
            }
        }

        /// <remarks/>
        public event getCategoryXMLCompletedEventHandler getCategoryXMLCompleted {
            add {
                this.ave = (getCategoryXMLCompletedEventHandler)System.Delegate.Combine(this.ave, value);
            }
            remove {
                this.ave = (getCategoryXMLCompletedEventHandler)System.Delegate.Remove(this.ave, value);
            }
        }

        /// <remarks/>
        public event getFeaturesCompletedEventHandler getFeaturesCompleted {
            add {
                this.avf = (getFeaturesCompletedEventHandler)System.Delegate.Combine(this.avf, value);
            }
            remove {
                this.avf = (getFeaturesCompletedEventHandler)System.Delegate.Remove(this.avf, value);
            }
        }

        /// <remarks/>
        public event getFeaturesWithDictionariesXMLCompletedEventHandler getFeaturesWithDictionariesXMLCompleted {
            add {
                this.avg = (getFeaturesWithDictionariesXMLCompletedEventHandler)System.Delegate.Combine(this.avg, value);
            }
            remove {
                this.avg = (getFeaturesWithDictionariesXMLCompletedEventHandler)System.Delegate.Remove(this.avg, value);
            }
        }

        /// <remarks/>
        public event getDictionariesCompletedEventHandler getDictionariesCompleted {
            add {
                this.avh = (getDictionariesCompletedEventHandler)System.Delegate.Combine(this.avh, value);
            }
            remove {
                this.avh = (getDictionariesCompletedEventHandler)System.Delegate.Remove(this.avh, value);
            }
        }

        /// <remarks/>
        public event addFeatureCompletedEventHandler addFeatureCompleted {
            add {
                this.avi = (addFeatureCompletedEventHandler)System.Delegate.Combine(this.avi, value);
            }
            remove {
                this.avi = (addFeatureCompletedEventHandler)System.Delegate.Remove(this.avi, value);
            }
        }

        /// <remarks/>
        public event addDictionaryCompletedEventHandler addDictionaryCompleted {
            add {
                this.avj = (addDictionaryCompletedEventHandler)System.Delegate.Combine(this.avj, value);
            }
            remove {
                this.avj = (addDictionaryCompletedEventHandler)System.Delegate.Remove(this.avj, value);
            }
        }

        /// <remarks/>
        public event removeFeatureCompletedEventHandler removeFeatureCompleted {
            add {
                this.avk = (removeFeatureCompletedEventHandler)System.Delegate.Combine(this.avk, value);
            }
            remove {
                this.avk = (removeFeatureCompletedEventHandler)System.Delegate.Remove(this.avk, value);
            }
        }

        /// <remarks/>
        public event removeDictionaryCompletedEventHandler removeDictionaryCompleted {
            add {
                this.avl = (removeDictionaryCompletedEventHandler)System.Delegate.Combine(this.avl, value);
            }
            remove {
                this.avl = (removeDictionaryCompletedEventHandler)System.Delegate.Remove(this.avl, value);
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ConnectorAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.goshop.pl/addProduct", RequestNamespace="http://api.goshop.pl", ResponseNamespace="http://api.goshop.pl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int addProduct(string productName, decimal price, int taxRate, int categoryID, int producerID, string catalogNumber, bool active, decimal weight) {
            object[] results = this.Invoke("addProduct", new object[] {
                        productName,
                        price,
                        taxRate,
                        categoryID,
                        producerID,
                        catalogNumber,
                        active,
                        weight});
            return ((int)(results[0]));
        }
    }
}
