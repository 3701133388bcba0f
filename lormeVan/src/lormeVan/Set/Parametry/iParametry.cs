/*
 * Declares adding one parameter value given both the int Towar and a Symbol string, returning
 * bool.
 */
namespace lormeVan.Set.Parametry
{
    public interface iParametry
    {

        object UrlAPI { get; set; }
        string ErrMsg { get; set; }
        object Conn { get; set; }
        object Trans { get; set; }

        bool Dodaj(int Towar, string Symbol, string Parametr, string Wartosc);
    }
}
