/*
 * Adds a list of strings, empty by default, to the fields of the product ResponseDto.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Product
{
    public class ResponsePriceListDto : ResponseDto
    {
        public List<string> PriceList
        {
            get;
            set;
        } = new List<string>();
    }
}
