/*
 * Result with a message, empty by default, and a success flag; it does not derive from
 * ResponseDto.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class ResponsePhotoDto
    {
        public string Msg
        {
            get;
            set;
        } = string.Empty;


        public bool Result
        {
            get;
            set;
        }
    }
}
