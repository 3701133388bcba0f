/*
 * Request with a session, a poCzymSzkac string, a symbol and a warehouse number; strings start
 * empty and Magazyn at 0.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class ServiceDataDto
    {
        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public string poCzymSzkac
        {
            get;
            set;
        } = string.Empty;


        public string Symbol
        {
            get;
            set;
        } = string.Empty;


        public int Magazyn
        {
            get;
            set;
        }
    }
}
