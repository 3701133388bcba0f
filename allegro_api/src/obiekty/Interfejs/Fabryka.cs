/*
 * Factory methods that hand out the Allegro REST implementations for categories and orders, and
 * pick a parameters object by program name.
 */
namespace allegro_api.obiekty.Interfejs
{
    internal class Fabryka
    {
        public static IAukcjeKategorie WybierzKategorie(int program)
        {
            return new Kategorie.AllegroREST();
        }

        public static IAukcjeZamowienia WybierzZamowienia(int program = 0)
        {
            return new Zamowienia.AllegroREST();
        }

        public static IParametry WybierzParametry(string program)
        {
            IParametry p;
            // Any name other than "Wapro2sklep" and "Action2osCommerce", null included, falls to
            // default and gets the s2s parameters, the same object "s2s" gets.
            switch (program)
            {
                case "Wapro2sklep":
                    p = new Parametry.parametryw2s();
                    break;
                case "Action2osCommerce":
                    p = new Parametry.parametrya2c();
                    break;
                case "s2s":
                    p = new Parametry.parametrys2s();
                    break;
                default:
                    p = new Parametry.parametrys2s();
                    break;
            }

            return p;
        }
    }
}
