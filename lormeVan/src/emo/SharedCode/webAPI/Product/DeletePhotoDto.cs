/*
 * Request naming a product id and a session; the session id starts empty.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class DeletePhotoDto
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
