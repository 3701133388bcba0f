/*
 * Plain holder pairing two decimal fields, staraCena and nowaCena, with no behaviour.
 */
using System.Data.SqlClient;

namespace lormeVan.Set.Zamowienia
{
    public class rabatyLinia
    {
        public decimal staraCena;
        public decimal nowaCena;
    }
}
