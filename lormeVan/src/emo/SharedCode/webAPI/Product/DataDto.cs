/*
 * Request with a session, a warehouse number, an id, an Ustawienia object and a Produkt. Produkt
 * starts as a new instance, but Konfiguracja and SessionId have no initializer and stay null until
 * set.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class DataDto
    {
        public string SessionId
        {
            get;
            set;
        }


        public int Magazyn
        {
            get;
            set;
        }


        public int Id
        {
            get;
            set;
        }


        public Ustawienia Konfiguracja
        {
            get;
            set;
        }


        public Produkt Produkt
        {
            get;
            set;
        } = new Produkt();
    }
}
