/*
 * Declares one action, Wykonaj, which runs from Dane and returns a bool, with a connection string
 * held as a property.
 */
namespace lormeVan.Set.Narzedzia
{
    public interface iNarzedzia
    {

        object UrlAPI { get; set; }
        string ErrMsg { get; set; }
        string ConnStr { get; set; }
        bool CzyTrigery { get; set; }
        string AppEmo { get; set; }

        bool Wykonaj(Dane d);
    }
}
