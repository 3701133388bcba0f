/*
 * A contract for category data. The implementer is given a connection string, AppName, Login,
 * IdUstawienia and a uAllegro helper. PobierzKategorie then returns allegro_category items, and
 * PobierzPolaKat returns AdditionalField items for a list of category strings. ErrMsg is exposed
 * as a settable string.
 */
using System.Collections.Generic;
using System.ComponentModel;
using bralaVik.Rejestry.Helpers;
using allegro_api.Models;
using allegro_api.obiekty.Allegro;

namespace allegro_api.obiekty.Interfejs
{
    interface IAukcjeKategorie
    {        
        string ConnStrEmo { get; set; }        
        string AppName { get; set; }
        string Login { get; set; }
        int IdUstawienia { get; set; }
        string ErrMsg { get; set; }
        bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        List<allegro_category> PobierzKategorie();
        List<AdditionalField> PobierzPolaKat(List<string> kategoria, BackgroundWorker _bw);
    }
}
