/*
 * Holds a session id, null by default, and a ResetVirtualStock flag, false by default.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class JobDto
    {
        public string SessionId
        {
            get;
            set;
        }


        public bool ResetVirtualStock
        {
            get;
            set;
        }
    }
}
