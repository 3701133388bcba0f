/*
 * Request giving a weight and three sizes for a product, named by both Sku and ProductId. The
 * values are decimals with no unit field, unlike the string dimensions and DimensionUnit of
 * Produkty and Wariant.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class SetDimensionsDto
    {
        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public string Sku
        {
            get;
            set;
        } = string.Empty;


        public int ProductId
        {
            get;
            set;
        }


        public decimal Weight
        {
            get;
            set;
        }


        public decimal Height
        {
            get;
            set;
        }


        public decimal Width
        {
            get;
            set;
        }


        public decimal Depth
        {
            get;
            set;
        }
    }
}
