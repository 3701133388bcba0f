/*
 * Gathers settings as flags, text values, lists and nested holders: Ceny as Cenniki, Field as
 * Pola, Parameters as SQLParam and W2SProperties as W2S. SKUs, ProductCustomFields and
 * UseDefaultNotifyQtyField start non-null and PromoDays starts at 3. The nested holders and
 * Magazyny stay null until a caller assigns them.
 */
using System.Collections.Generic;

namespace lormeVan.Get.Produkty
{
    public class Properties
    {
        public bool PromoAlways { get; set; }
        public bool VirtualFieldOn { get; set; }
        public string VirtualField { get; set; }
        public int MarketPlaceId { get; set; }
        public string EmoDostawca { get; set; }
        public string EmoStan { get; set; }
        public bool QtyProductDecimal { get; set; }
        /// <summary>Weight is given in grams and is converted to kilograms.</summary>
        public bool PrzeliczMaseNaKg { get; set; }
        /// <summary>Product field that says whether the shop's default low-stock notice applies.</summary>
        public string UseDefaultNotifyQtyField { get; set; } = string.Empty;
        public int ReserveForComponents { get; set; }
        /// <summary>
        /// On a freshly constructed Properties, reading Cenniki.Detal or Pola.Nazwa throws
        /// NullReferenceException because the constructor creates neither holder.
        /// </summary>
        public Ceny Cenniki { get; set; }
        public Field Pola { get; set; }
        public Parameters SQLParam { get; set; }
        public bool stanBezRezerwacji { get; set; }
        public bool stanBezRezerwacjiZUwzglednieniemOdbiorcow { get; set; }
        public bool stanWieleBaz { get; set; }
        public bool katPoleKategoria { get; set; }
        public bool obslugaSklepu { get; set; }
        public bool DisableModel { get; set; }
        public string wyborZnacznika { get; set; }
        public bool opis_IMPE_ART_EXTRA { get; set; }
        public bool MistralDesc { get; set; }
        public bool PoliczSkladnikizeWszystkichMagazynow { get; set; }
        public bool ProduktRoznica { get; set; }
        public bool _filtrProducent { get; set; }
        public bool _filtrDostawca { get; set; }
        public bool _filtrGrupa { get; set; }
        public bool PowiazanieAtrybutowPoIdArtykulu { get; set; }
        public bool IndeksProducentaJakoLokalizacja { get; set; }
        public bool NazwaCala { get; set; }
        public bool WithOutComponents { get; set; }
        public bool _sello { get; set; }
        public bool promocjaSubiekt { get; set; }
        public bool promocjaHurt { get; set; }
        public string sklepCecha { get; set; }
        public string sklepCechaWartosc { get; set; }
        public string _dostepnoscOpis { get; set; }
        public string _dostepnoscOpisSQL { get; set; }
        public string _filtrSQL { get; set; }
        public string _stringProducent { get; set; }
        public string innerPW { get; set; }
        public bool _innyProducent { get; set; }
        public string jakieBazyStan { get; set; }
        public string _selloDB { get; set; }
        public string _selloSQL { get; set; }
        public string PaczkaAktualizowanych { get; set; }
        public string jakieMagazyny { get; set; }
        public string jakieRezerwacje { get; set; }
        /// <summary>
        /// ProduktyRoznicaCzas and ProduktRoznicaJednostka form an int count plus a unit word, the
        /// same argument shape Pomoc.DodajCzas takes; by default they are 0 and null.
        /// </summary>
        public int ProduktyRoznicaCzas { get; set; }
        public string ProduktRoznicaJednostka { get; set; }
        public List<string> SKUs { get; set; } = new List<string>();
        /// <summary>
        /// PromoDays is the only int here with a nonzero default, 3.
        /// </summary>
        public int PromoDays { get; set; } = 3;
        public List<emo.Context.magazyny_kolejnosc> Magazyny { get; set; }

        /// <summary>
        /// Each int key maps to its own list of CustomFieldValue. The dictionary starts empty, so
        /// the indexer throws KeyNotFoundException for a key never added, and TryGetValue checks
        /// for absence without throwing.
        /// </summary>
        public Dictionary<int, List<CustomFieldValue>> ProductCustomFields { get; set; } = new Dictionary<int, List<CustomFieldValue>>();




        public Properties()
        {
            ReserveForComponents = 0;
            
        }
        public W2SProperties W2S { get; set; }
    }

}
