/*
 * Result flag with a message that starts empty.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class ResponseCheckFieldDto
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
