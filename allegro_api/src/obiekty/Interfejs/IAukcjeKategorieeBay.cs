/*
 * A contract that takes token, site_code, a sandbox flag and sklep, then returns categories as an
 * untyped DataTable.
 */
using System.Data;

namespace allegro_api.obiekty.Interfejs
{
    interface IAukcjeKategorieeBay
    {
        string AppName { get; set; }
        string token { get; set; }
        string site_code { get; set; }
        bool sandbox { get; set; }
        int sklep { get; set; }
        string ErrMsg { get; set; }
        DataTable PobierzKategorie();
    }
}
