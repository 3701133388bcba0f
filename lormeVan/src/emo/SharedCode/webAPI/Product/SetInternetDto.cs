/*
 * Request pairing an id with a Znacznik flag; SessionId has no initializer and starts null.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class SetInternetDto
    {
        public int Id
        {
            get;
            set;
        }


        public bool Znacznik
        {
            get;
            set;
        }


        public string SessionId
        {
            get;
            set;
        }
    }
}
