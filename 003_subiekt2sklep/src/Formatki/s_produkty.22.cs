using System.Windows.Forms;
using emoToolKit;
using emoToolKit.Eksport.Interface;
using emoToolKit.Eksport.Interface.Produkt;
using emoToolKit.Eksport.Interface.Produkty;
using emoToolKit.Eksport.S2S;
using emoToolKit.ERP.web;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using lormeVan.Get.Produkty;
using lormeVan.Global;
using lormeVan.db;
using emoToolKit.Data.S2S;
using allegro_api.Get.Product;
using subiekt2sklep.Formatki.Subiekt;
using allegro_api.Post.Products.Publish.Style.Description.ItemDesc;
using allegro_api.Put.Products.Style;
using allegro_api.Post.Images;
using allegro_api.Post.Products;
using allegro_api.Get.ProductsCategories;
using HtmlAgilityPack;
using WinFormHtmlEditor.Designer.ToolWindow;
using subiekt2sklep.model;
using allegro_api.Get.Translations;
using subiekt2sklep.AllegroSzablon;
using emoToolKit.Export.Interface;
using lormeVan.Export.S2S;
using subiekt2sklep.model.emo;
using emoToolKit.Export.Interface.Gpsr;
using emoToolKit.ERP.web.Response;
using subiekt2sklep.Eksport;
using emoToolKit.Eksport.Interface.Obrazki.HTTP;
using subiekt2sklep.FullAuctions.Product;
using subiekt2sklep.FullAuction.Product;
using subiekt2sklep.emoHtmlEditor;
using emo.Debug;
using subiekt2sklep.Formatki.Allegro;
using allegro_api.Products;
using Newtonsoft.Json;
using System.Data.Entity;
using emo.Debug.Data.emo.timer;
using allegro_api.Get.Messaging;
using allegro_api.Put.Products;
using subiekt2sklep.Formatki.Subiekt.s_cechy;
using subiekt2sklep.Formatki.Subiekt.sub_stany;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        public class KategorieERP
        {
            public string NazwaAllegro { get; set; }
            public string NazwaERP { get; set; }
            public int cht_Id { get; set; }
        }

        /// <summary>
        /// zd_Glowne is a plain bool, so nothing in this class stops several photos from being
        /// flagged at once.
        /// </summary>
        public class Zdjecia
        {
            public string Adres { get; set; }
            public int Id { get; set; }
            public string Opis { get; set; }
            public bool zd_Glowne { get; set; }
        }

        /// <summary>
        /// Grid column layout entry. Order and Visible are kept as strings rather than an enum or
        /// bool, so any code reading them back must parse the text and decide how to treat
        /// unexpected values.
        /// </summary>
        public class SortAndVisible
        {
            public int DisplayIndex { get; set; }
            public string Header { get; set; }
            public string Order { get; set; }
            public string Visible { get; set; }
        }

        /// <summary>
        /// One row per warehouse for the delivery time and availability export. Each row carries
        /// two paired sets of values: one for when the item is in stock (Jest/Qty) and one for when
        /// it is not (NieMa/NoQty).
        /// </summary>
        public class ExportCzasRealizacji
        {
            public int Kolejnosc { get; set; }
            public string CzasDostepny { get; set; }
            public int IdCzasJest { get; set; }
            public string WartoscJest { get; set; }
            public string CzasNiedostepny { get; set; }
            public int IdCzasNieMa { get; set; }
            public string WartoscNiema { get; set; }
            public bool MagazynGlowny { get; set; }
            public int Magazyn { get; set; }
            public string NazwaMagazynu { get; set; }
            /// <summary>
            /// Decimal, so fractional quantities are allowed. Any comparison that picks the
            /// in-stock or out-of-stock set should not assume whole numbers.
            /// </summary>
            public decimal Stan { get; set; }
            public decimal Cena { get; set; }
            public int Id { get; set; }
            public int SklepId { get; set; }
            public string Symbol { get; set; }
            public string OpisDostepnosciJest { get; set; }
            public string OpisDostepnosciNieMa { get; set; }
            /// <summary>
            /// Nullable, so "no value set" stays distinct from zero hours. Code that reads this
            /// must handle null before doing any arithmetic.
            /// </summary>
            public int? HourNoQty { get; set; }
            public int? HourQty { get; set; }
        }
    }
}
