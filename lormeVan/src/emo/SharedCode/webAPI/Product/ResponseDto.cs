/*
 * Base result for product calls, extended by the other response types in this namespace. It holds
 * a success flag, two separate int ids, a message, a symbol, a list of AtrybutSKU and a NotExist
 * flag. Strings and the list start non-null.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Product
{
    public class ResponseDto
    {
        public bool Result
        {
            get;
            set;
        }


        public int Id
        {
            get;
            set;
        }

        public int TowarId
        {
            get;
            set;
        }


        public string Msg
        {
            get;
            set;
        } = string.Empty;


        public string Symbol
        {
            get;
            set;
        } = string.Empty;


        public List<AtrybutSKU> lAtrybuty
        {
            get;
            set;
        } = new List<AtrybutSKU>();


        public bool NotExist
        {
            get;
            set;
        }
    }
}
