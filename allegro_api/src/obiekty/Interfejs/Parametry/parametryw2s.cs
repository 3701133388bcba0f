/*
 * Implements IParametry with the same settable properties as the other implementations. GetOpis,
 * GetOpisSkrocony and GetParametry each return an empty string and leave errMsg unchanged. So no
 * description or parameter markup comes from this type, whatever the properties hold.
 */
using bralaVik.Rejestry.Helpers;

namespace allegro_api.obiekty.Interfejs.Parametry
{
    public class parametryw2s:IParametry
    {
        public int IdUstawienia { get; set; }
        public string FirmaId { get; set; }
        public int produkt { get; set; }
        public string symbol { get; set; }
        public string MagazynId { get; set; }
        public string errMsg { get; set; }
        public string BazaERP { get; set; }
        public string ConnStr { get; set; }
        public string ConnStrEmo { get; set; }
        public int Dystrybutor { get; set; }
        public Produkty uProdukty { get; set; }
        public string GetOpis()
        {
            return string.Empty;
        }

        public string GetOpisSkrocony()
        {
            return string.Empty;
        }

        public string GetParametry()
        {
            return string.Empty;
        }
    }
}
