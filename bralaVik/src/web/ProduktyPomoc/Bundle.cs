/*
 * Plain data holder linking a product to one component with a decimal quantity, keeping both
 * numeric ids and SKU strings; it has no logic or defaults.
 */
namespace bralaVik.web.ProduktyPomoc
{
    public class Bundle
    {
        public int product_id
        {
            get;
            set;
        }


        public int component_id
        {
            get;
            set;
        }


        public decimal qty
        {
            get;
            set;
        }


        public string product_sku
        {
            get;
            set;
        }


        public string component_sku
        {
            get;
            set;
        }
    }
}
