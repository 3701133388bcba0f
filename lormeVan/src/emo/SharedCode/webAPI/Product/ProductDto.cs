/*
 * ProductDto holds an id, SKU, name, own price, best offer, an optional margin and a purchase
 * price. It also carries an ERPPrice block of ERP-side figures. MyPriceisBest starts true and ERP
 * starts non-null. Nothing here computes Margin or MyPriceisBest from the prices.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class ProductDto
    {
        public int Id
        {
            get;
            set;
        }


        public string SKU
        {
            get;
            set;
        } = string.Empty;


        public string Nazwa
        {
            get;
            set;
        } = string.Empty;


        public decimal Price
        {
            get;
            set;
        }


        public decimal BestOffer
        {
            get;
            set;
        }


        public bool MyPriceisBest
        {
            get;
            set;
        } = true;


        public ERPPrice ERP
        {
            get;
            set;
        } = new ERPPrice();


        /// <summary>
        /// Nullable, so an unset margin is null. ERPPrice.Margin is a plain decimal and reads 0
        /// when unset.
        /// </summary>
        public decimal? Margin
        {
            get;
            set;
        }


        public decimal PurchisePrice
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Margin and MarginFromField are independent values, and IsNewPrice starts false; no member
    /// derives SalePrice from the others.
    /// </summary>
    public class ERPPrice
    {
        public decimal Price
        {
            get;
            set;
        }


        public decimal PurchisePrice
        {
            get;
            set;
        }


        public decimal Margin
        {
            get;
            set;
        }


        public decimal MarginFromField
        {
            get;
            set;
        }


        public decimal SalePrice
        {
            get;
            set;
        }


        public bool IsNewPrice
        {
            get;
            set;
        }
    }
}
