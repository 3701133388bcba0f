/*
 * Extends the product ResponseDto with a list of State parameters, empty by default.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Product
{
    public class ResponseParameterDto : ResponseDto
    {
        public List<State> Parameters
        {
            get;
            set;
        } = new List<State>();
    }
}
