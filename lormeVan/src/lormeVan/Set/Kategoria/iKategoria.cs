/*
 * Declares category changes over an object connection and transaction. SprawdzDodajZmien and Check
 * return an int from the same Dane input; the rest return a bool.
 */
namespace lormeVan.Set.Kategoria
{
    public interface iKategoria
    {

        object UrlAPI { get; set; }
        string ErrMsg { get; set; }
        object Conn { get; set; }
        object Trans { get; set; }

        int SprawdzDodajZmien(Dane dane);
        bool UsunMasowo();
        bool UsunCecha(int Cecha);
        bool PrzypiszKategorieProdukt(Dane dane);
        bool UsunKategorieProdukt(Dane dane);
        int Check(Dane dane);
    }
}
