/*
 * Picks the register implementation from a numeric code: 2 gives Elzab, 1 gives Posnet, 3 gives
 * Novitius, and any other value gives Brak. The result is therefore never null.
 */
using lormeVan.Fiscalization.Interface;

namespace lormeVan.Fiscalization.Interface
{
    public class Fabryka
    {
        public static IKasa MakeReceipt(int producent)
        {
            IKasa kasa = null;
            switch (producent)
            {
                case 2: //Elzab
                    kasa = new Elzab();
                    break;
                case 1: //Posnet
                    kasa = new Posnet();
                    break;
                case 3: //Novitus
                    kasa = new Novitius();
                    break;
                default:
                    kasa = new Brak();
                    break;
            }
            return kasa;
        }
    }
}
