/*
 * Adds a State list, empty by default, to the fields of the product ResponseDto.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Product
{
    public class ResponsePriceUpdateDto : ResponseDto
    {
        public List<State> PriceList
        {
            get;
            set;
        } = new List<State>();
    }
}
