/*
 * Adds public completion events to the partial SOAP client class Connector, which extends
 * SoapHttpClientProtocol. Every event has custom add and remove accessors that only combine or
 * remove handlers on a delegate field of the same name with a Field suffix. These accessors never
 * invoke handlers. Whatever code reads those fields decides when the handlers run and with what
 * arguments.
 */
namespace subiekt2sklep.pl.goshop.emo.www {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    
    public partial class Connector : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// These custom accessors replace the ones the compiler would generate, so subscribers are
        /// stored in addProductImageCompletedField rather than in a hidden field. Every event below
        /// has this same shape.
        /// </summary>
        public event addProductImageCompletedEventHandler addProductImageCompleted {
            // The += calls Delegate.Combine. Adding to a null field stores the handler alone.
            // Adding the same handler twice keeps two entries, so it runs twice per invocation.
            add { addProductImageCompletedField += value; }
            // Delegate.Remove drops the last matching entry. Removing a handler that was never
            // added leaves the field unchanged. Removing the only handler sets the field back to
            // null, so code that invokes the field has to check for null first.
            remove { addProductImageCompletedField -= value; }
        }
        
        /// <summary>
        /// Handlers in a multicast delegate run in the order they were added. If one throws, the
        /// handlers after it are skipped for that invocation.
        /// </summary>
        public event removeProductImagesCompletedEventHandler removeProductImagesCompleted {
            add { removeProductImagesCompletedField += value; }
            remove { removeProductImagesCompletedField -= value; }
        }
        
        /// <summary>
        /// Each event has its own delegate type, so a delegate instance built for one event cannot
        /// be added to another. A method group passed with += is converted to the matching type.
        /// </summary>
        public event getProductsListCompletedEventHandler getProductsListCompleted {
            add { getProductsListCompletedField += value; }
            remove { getProductsListCompletedField -= value; }
        }
        
        public event getProductsListCountCompletedEventHandler getProductsListCountCompleted {
            add { getProductsListCountCompletedField += value; }
            remove { getProductsListCountCompletedField -= value; }
        }
        
        public event updateProductCompletedEventHandler updateProductCompleted {
            add { updateProductCompletedField += value; }
            remove { updateProductCompletedField -= value; }
        }
        
        public event getImageListCompletedEventHandler getImageListCompleted {
            add { getImageListCompletedField += value; }
            remove { getImageListCompletedField -= value; }
        }
        
        /// <summary>
        /// Each lambda passed to += creates a new delegate. Removing with a second lambda that
        /// looks identical finds no match, so keep the delegate in a variable to detach it later.
        /// </summary>
        public event getImageListMD5CompletedEventHandler getImageListMD5Completed {
            add { getImageListMD5CompletedField += value; }
            remove { getImageListMD5CompletedField -= value; }
        }
        
        public event setProductCategoryCompletedEventHandler setProductCategoryCompleted {
            add { setProductCategoryCompletedField += value; }
            remove { setProductCategoryCompletedField -= value; }
        }
        
        public event setProductPriceCompletedEventHandler setProductPriceCompleted {
            add { setProductPriceCompletedField += value; }
            remove { setProductPriceCompletedField -= value; }
        }
        
        public event setProductCategoryOnOuterIDCompletedEventHandler setProductCategoryOnOuterIDCompleted {
            add { setProductCategoryOnOuterIDCompletedField += value; }
            remove { setProductCategoryOnOuterIDCompletedField -= value; }
        }
        
        public event getOrderPositionsCompletedEventHandler getOrderPositionsCompleted {
            add { getOrderPositionsCompletedField += value; }
            remove { getOrderPositionsCompletedField -= value; }
        }
        
        /// <summary>
        /// Each subscribed handler keeps its target object reachable for as long as it stays in the
        /// field, so a long-lived Connector keeps its listeners alive until they are removed.
        /// </summary>
        public event getOrderCompletedEventHandler getOrderCompleted {
            add { getOrderCompletedField += value; }
            remove { getOrderCompletedField -= value; }
        }
        
        public event setOrderStateCompletedEventHandler setOrderStateCompleted {
            add { setOrderStateCompletedField += value; }
            remove { setOrderStateCompletedField -= value; }
        }
        
        public event addOrderPaymentCompletedEventHandler addOrderPaymentCompleted {
            add { addOrderPaymentCompletedField += value; }
            remove { addOrderPaymentCompletedField -= value; }
        }
        
        public event getOrderListCompletedEventHandler getOrderListCompleted {
            add { getOrderListCompletedField += value; }
            remove { getOrderListCompletedField -= value; }
        }
        
        public event getOrderListNullOuterIDCompletedEventHandler getOrderListNullOuterIDCompleted {
            add { getOrderListNullOuterIDCompletedField += value; }
            remove { getOrderListNullOuterIDCompletedField -= value; }
        }
        
        public event getOrderListCountCompletedEventHandler getOrderListCountCompleted {
            add { getOrderListCountCompletedField += value; }
            remove { getOrderListCountCompletedField -= value; }
        }
        
        public event getOrderStateListCompletedEventHandler getOrderStateListCompleted {
            add { getOrderStateListCompletedField += value; }
            remove { getOrderStateListCompletedField -= value; }
        }
        
        public event getCustomersCompletedEventHandler getCustomersCompleted {
            add { getCustomersCompletedField += value; }
            remove { getCustomersCompletedField -= value; }
        }
        
        public event getCustomerCompletedEventHandler getCustomerCompleted {
            add { getCustomerCompletedField += value; }
            remove { getCustomerCompletedField -= value; }
        }
        
        public event getCustomersCountCompletedEventHandler getCustomersCountCompleted {
            add { getCustomersCountCompletedField += value; }
            remove { getCustomersCountCompletedField -= value; }
        }
        
        /// <summary>
        /// The leading underscore is part of both the event name and the field name, and the
        /// accessors pair them exactly as for the other events.
        /// </summary>
        public event _specificS2sXml_WithoutOuterIDCompletedEventHandler _specificS2sXml_WithoutOuterIDCompleted {
            add { _specificS2sXml_WithoutOuterIDCompletedField += value; }
            remove { _specificS2sXml_WithoutOuterIDCompletedField -= value; }
        }
        
        public event _specificS2sXml_FromDateCompletedEventHandler _specificS2sXml_FromDateCompleted {
            add { _specificS2sXml_FromDateCompletedField += value; }
            remove { _specificS2sXml_FromDateCompletedField -= value; }
        }
        
        public event deleteCategoryProductCompletedEventHandler deleteCategoryProductCompleted {
            add { deleteCategoryProductCompletedField += value; }
            remove { deleteCategoryProductCompletedField -= value; }
        }
        
        public event deleteCategoryProductOuterIDCompletedEventHandler deleteCategoryProductOuterIDCompleted {
            add { deleteCategoryProductOuterIDCompletedField += value; }
            remove { deleteCategoryProductOuterIDCompletedField -= value; }
        }
        
        /// <summary>
        /// Each accessor pair refers to its backing field by name, so any new event added here
        /// needs its own delegate type and matching field.
        /// </summary>
        public event checkCategoryExistingCompletedEventHandler checkCategoryExistingCompleted {
            add { checkCategoryExistingCompletedField += value; }
            remove { checkCategoryExistingCompletedField -= value; }
        }
    }
}
