/*
 * A contract configured with AppSetting, UserId and uAllegro. AktualizacjaCen takes one price item
 * and an optional id that defaults to 0, not null.
 */
using bralaVik.Rejestry.Helpers;
using allegro_api.obiekty.Interfejs.Aukcje;

namespace allegro_api.obiekty.Interfejs
{
    interface IAukcjeWystaw
    {
        int AppSetting { get; set; }        
        int UserId { get; set; }
        bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        bool AktualizacjaCen(Aukcje.PriceItem.Price item, int? id = 0);
    }
}
