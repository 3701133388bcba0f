/*
 * Holds plain data types nested in the product form: Allegro-to-ERP category name pairs with an
 * id, image entries with an address and a main-image flag, grid column settings, and per-product
 * availability and delivery-time values for export. The shown members carry no logic. The export
 * class adds lowercase properties that read and write other members of the same class, so both
 * names reach one stored value.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using emoToolKit;
using emoToolKit.Eksport.Interface;
using emoToolKit.Eksport.Interface.Produkt;
using emoToolKit.ERP.web;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using lormeVan.Get.Produkty;
using emoToolKit.Data.S2S;
using subiekt2sklep.Formatki.Subiekt;
using HtmlAgilityPack;
using subiekt2sklep.model;
using static emoToolKit.Eksport.Interface.Obrazki.HTTP;
using Newtonsoft.Json;
using System.Data.Entity;
using static subiekt2sklep.Formatki.Subiekt.s_cechy;
using static subiekt2sklep.Formatki.Subiekt.sub_stany;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        public class KategorieERPAllegro
        {
            public string NazwaAllegro { get; set; }
            public string NazwaERP { get; set; }
            public int cht_Id { get; set; }
        }

        public class ZdjeciaUrl
        {
            public string Adres { get; set; }
            public int Id { get; set; }
            public string Opis { get; set; }
            public bool zd_Glowne { get; set; }
        }

        public class SortAndVisibleTekst
        {
            public int DisplayIndex { get; set; }
            public string Header { get; set; }
            public string Order { get; set; }
            /// <summary>
            /// Order and Visible are kept as text rather than as a number and a flag.
            /// </summary>
            public string Visible { get; set; }
        }

        public partial class ExportCzasRealizacji
        {
            public int Kolejnosc { get; set; }
            public string CzasDostepny { get; set; }
            public int IdCzasJest { get; set; }
            public string WartoscJest { get; set; }
            public string CzasNiedostepny { get; set; }
            public int IdCzasNieMa { get; set; }
            public string WartoscNiema { get; set; }
            public string OpisDostepnosciJest { get; set; }
            public string OpisDostepnosciNieMa { get; set; }
            /// <summary>
            /// Nullable, so a row can leave either hour count unset instead of using zero.
            /// </summary>
            public int? HourNoQty { get; set; }
            public int? HourQty { get; set; }
            public int Sort { get; set; }
            public int typ_stanu { get; set; }
            public IEnumerable<CzasRealizacjiViewModel> StanyCzas { get; set; }
            /// <summary>
            /// Passes through to Stan, so setting stan to 5 makes Stan read 5.
            /// </summary>
            public decimal stan { get => Stan; set => Stan = value; }
            /// <summary>
            /// Passes through to Symbol, so sku and Symbol always match.
            /// </summary>
            public string sku { get => Symbol; set => Symbol = value; }
            /// <summary>
            /// Passes through to CzasDostepny, so writing czas_realizacji overwrites the
            /// available-stock time text.
            /// </summary>
            public string czas_realizacji { get => CzasDostepny; set => CzasDostepny = value; }
        }
    }
}
