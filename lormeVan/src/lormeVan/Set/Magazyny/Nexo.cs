/*
 * A warehouse lookup that runs no query. GetMagazyn copies the input's warehouse and company into
 * a new CheckMagazyn and leaves NazwaBazy null, while the connection properties are only held.
 */
using lormeVan.Set.Magazyny;
using lormeVan.Set.Narzedzia;
using lormeVan.Set.Zamowienia;
using System.Collections.Generic;

namespace lormeVan.Set.Magazyny
{
    public class Nexo : IMagazyn
    {
        public object UrlAPI { get; set; }
        public string ErrMsg { get; set; }
        public string PoCzymSzukac { get; set; }
        public string JakieMagazyny { get; set; }
        public object Conn { get; set; }
        public object Trans { get; set; }
        public List<Warehouse> Warehouses { get; set; }

        public CheckMagazyn GetMagazyn(MagazynInput input)
        {
            return new CheckMagazyn { Firma = input.Firma, Magazyn = input.Magazyn };
        }
    }
}
