/*
 * Request bundling a session id, a Contener of products and variants, and an Ustawienia object;
 * all three start non-null.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class DataPWDto
    {
        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public Contener ds
        {
            get;
            set;
        } = new Contener();


        public Ustawienia Konfiguracja
        {
            get;
            set;
        } = new Ustawienia();
    }
}
