/*
 * Declares attribute add and remove on an object Towar by feature id, over a connection and
 * transaction held as object.
 */
namespace lormeVan.Set.Atrybut
{
    public interface iAtrybut
    {
        object UrlAPI { get; set; }
        string ErrMsg { get; set; }
        object Conn { get; set; }
        object Trans { get; set; }

        bool DodajAtrybut(object Towar, int IdCechy);
        bool UsunAtrybut(object Towar, int IdCechy);
        
        /// <summary>
        /// IdCecha is an out parameter, so an implementation assigns it even when it returns false.
        /// </summary>
        bool Dodaj(string Nazwa, out int IdCecha);
    }
}
