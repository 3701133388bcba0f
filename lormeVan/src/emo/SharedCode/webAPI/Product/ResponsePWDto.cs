/*
 * Minimal result: a success flag and a message that starts empty.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class ResponsePWDto
    {
        public bool Result
        {
            get;
            set;
        }


        public string Msg
        {
            get;
            set;
        } = string.Empty;
    }
}
