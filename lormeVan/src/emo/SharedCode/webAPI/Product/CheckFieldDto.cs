/*
 * Request naming a session and a field name to check; both strings start empty.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class CheckFieldDto
    {
        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public string FieldName
        {
            get;
            set;
        } = string.Empty;
    }
}
