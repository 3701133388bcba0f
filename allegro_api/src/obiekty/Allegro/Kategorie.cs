/*
 * Loads the category list and per-category parameters for the configured account by delegating to
 * an IAukcjeKategorie implementation. Each call gets a fresh implementation from
 * Fabryka.WybierzKategorie, chosen by uAllegro.Program. It then copies the connection string, app
 * name, settings id, login and uAllegro onto that implementation before forwarding the request.
 * AdditionalField is the element type returned for category parameters.
 */
using allegro_api.obiekty.Interfejs;
using System;
using System.Collections.Generic;
using allegro_api.obiekty.Interfejs;
using System.ComponentModel;
using allegro_api.Models;
using System.Windows.Forms;

namespace allegro_api.obiekty.Allegro
{
    public class Kategorie
    {
        /// <summary>
        /// Must be assigned before either Pobierz method runs, because both read Program and User
        /// from it to pick and configure the implementation.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        public string ErrMsg { get; private set; }
        private readonly string ConnStrEmo;
        private readonly string AppName;
        private readonly int IdUstawienia;

        public Kategorie(string connStrEmo, string AppName, int idUstawienia)
        {
            ConnStrEmo = connStrEmo;
            this.AppName = AppName;
            IdUstawienia = idUstawienia;
        }

        /// <summary>
        /// Returns whatever the selected implementation returns; no filtering or caching happens
        /// here, so every call goes back to the implementation.
        /// </summary>
        public List<Models.allegro_category> PobierzKategorie()
        {
            //1. Wybór funkcji pobierania kategorii z klasy Fabryka
            IAukcjeKategorie Rest = Fabryka.WybierzKategorie(uAllegro.Program);
            Rest.IdUstawienia = IdUstawienia;
            Rest.AppName = AppName;
            Rest.Login = uAllegro.User;
            Rest.uAllegro = uAllegro;
            Rest.ConnStrEmo = ConnStrEmo;
            return Rest.PobierzKategorie();
        }

        /// <summary>
        /// The category list and the BackgroundWorker are passed through unchanged, so progress
        /// reporting and cancellation are handled by the implementation.
        /// </summary>
        public List<AdditionalField> PobierzPolaKat(List<string> kategoria, BackgroundWorker _bw)
        {
            IAukcjeKategorie Rest = Fabryka.WybierzKategorie(uAllegro.Program);
            Rest.AppName = AppName;
            Rest.Login = uAllegro.User;
            Rest.IdUstawienia = IdUstawienia;
            Rest.ConnStrEmo = ConnStrEmo;
            Rest.uAllegro = uAllegro;
            return Rest.PobierzPolaKat(kategoria, _bw);
        }

        public class Category
        {
            public string Id { get; set; }
            public string Name { get; set; }
        }
    }


    /// <summary>
    /// One parameter definition for a category. The flat fields are used as they stand, and
    /// AllegroField keeps the full REST parameter object next to them.
    /// </summary>
    public class AdditionalField
    {
        public int Id { get; set; }
        public string Nazwa { get; set; }
        public bool Aktywne { get; set; }
        public string Allegro { get; set; }
        public bool Wymagane { get; set; }
        public int Type { get; set; }
        public string Kategoria { get; set; }
        public bool PN { get; set; }
        public bool Producer { get; set; }
        /// <summary>
        /// The nullable flags stay null when the source gives no value, which keeps "not given"
        /// apart from false.
        /// </summary>
        public bool? requiredForProduct { get; set; }
        public bool? describesProduct { get; set; }
        public bool? variantsAllowed { get; set; }
        public bool? variantsEqual { get; set; }
        public string ambiguousValueId { get; set; }
        public string dependsOnParameterId { get; set; }
        public bool? customValuesEnabled { get; set; }
        public bool? multipleChoices { get; set; }
        public emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Parameters.Parameter AllegroField { get; set; }
    }

}
