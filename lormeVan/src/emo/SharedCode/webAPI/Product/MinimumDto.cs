/*
 * Holds only a session id, which has no initializer and starts null.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class MinimumDto
    {
        public string SessionId
        {
            get;
            set;
        }
    }
}
