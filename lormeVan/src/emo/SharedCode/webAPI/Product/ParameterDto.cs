/*
 * Request pairing a product id with a session id; the session id starts empty.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class ParameterDto
    {
        public int TowarId
        {
            get;
            set;
        }


        public string SessionId
        {
            get;
            set;
        } = string.Empty;
    }
}
