/*
 * Request carrying a session id and a batch of ProductDto entries; both start non-null, the list
 * empty.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Product
{
    public class BulkProducsDto
    {
        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public List<ProductDto> Products
        {
            get;
            set;
        } = new List<ProductDto>();
    }
}
