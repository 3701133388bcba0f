/*
 * Adds a product list, empty by default, to the fields of the Product ResponseDto.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Product
{
    public class ChangeProducsResponseDto : ResponseDto
    {
        public List<ProductDto> Products
        {
            get;
            set;
        } = new List<ProductDto>();
    }
}
