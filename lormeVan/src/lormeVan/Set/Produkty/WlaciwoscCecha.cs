/*
 * Pairs a property with a feature, keeping each one as both a numeric id and its text.
 */
namespace lormeVan.Set.Produkty
{
    public class WlaciwoscCecha
    {
        #region Właściwości
        public int WlasciwoscId { get; set; }
        public string Wlasciwosc { get; set; }
        public string Cecha { get; set; }
        public int CechaId { get; set; }
        #endregion

        #region Konstruktor      
        #endregion
    }
}
