/*
 * Colours product grid rows when the form is in comparison mode, and holds the static option lists
 * and small data classes that the form's pickers and helpers share. DGProdukty_RowFormatting reads
 * each row's bound AllegroViewModel and picks a background from its compare flag and best-offer
 * fields, so the colours only mean something once those fields are filled. The lists are static,
 * so every open instance of the form reads and changes the same objects.
 */
using allegro_api.Models;
using allegro_api.Models.Helpers;
using allegro_api.obiekty;
using allegro_api.obiekty.Allegro;
using static allegro_api.obiekty.Allegro.szablon;
using AllegroDescriptionEditor.Definitions;
using bralaVik;
using lormeVan.Get.Produkty;
using lormeVan.Set.Produkty;
using emoToolKit.Data.A2C;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale;
using static emoToolKit.objekty.Allegro.PolaDodatkowe;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Z.EntityFramework.Extensions;
using System.Runtime.Remoting.Messaging;

namespace allegro_api.Formatki
{
    public partial class a_aukcje_nowe : Telerik.WinControls.UI.RadForm
    {
        #region Zmienne

        private void DGProdukty_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            // Outside comparison mode the handler returns without touching the row.
            if (TrybPracy == (int)szablon.TrybPracy.Porownywanie)
            {
                AllegroViewModel LActualRow = e.RowElement.Data.DataBoundItem as AllegroViewModel;

                if (LActualRow != null)
                {
                    // Pink when a positive competing best offer is cheaper than this row's gross
                    // price. For example, a best offer of 90 against an ap_CenaBrutto of 100 lands
                    // here. If ap_CenaBrutto is null, the lifted comparison is false and the row
                    // falls to the next branch.
                    if (LActualRow.ap_Compare != null && LActualRow.ap_Compare == true && LActualRow.ap_BestOfferID != null && LActualRow.ap_BestOffer != null && LActualRow.ap_BestOffer > 0 && LActualRow.ap_BestOffer < LActualRow.ap_CenaBrutto)
                    {
                        e.RowElement.DrawFill = true;
                        e.RowElement.BackColor = Color.FromArgb(255, 205, 210);
                    }
                    else if (LActualRow.ap_Compare != null && LActualRow.ap_Compare == true && LActualRow.ap_BestOfferID != null && LActualRow.ap_BestOffer != null && LActualRow.ap_BestOffer > 0)
                    {
                        // Green when a positive best offer exists but is not below the gross
                        // price, for example 110 against 100, or 100 against 100.
                        e.RowElement.DrawFill = true;
                        e.RowElement.BackColor = Color.FromArgb(200, 230, 201);
                    }
                    else if (LActualRow.ap_Compare != null && LActualRow.ap_Compare == true)
                    {
                        // White for compared rows with no usable best offer, such as a null
                        // ap_BestOfferID or an offer of 0.
                        e.RowElement.DrawFill = true;
                        e.RowElement.BackColor = Color.White;
                    }
                    else
                    {
                        // Yellow for rows whose ap_Compare is null or false. DrawFill is set in
                        // every branch so that the chosen BackColor is painted.
                        e.RowElement.DrawFill = true;
                        e.RowElement.BackColor = Color.Yellow;
                    }
                }
            }
        }

        /// <summary>
        /// Starts with a single placeholder entry whose SKU is "0".
        /// </summary>
        public static List<State> CurrentCategory = new List<State>
        {
            new State { SKU = "0", Name = "Wybierz" }
        };

        public class GroupExpand
        {
            public string Name { get; set; }
            public bool Expand { get; set; }
        }

        /// <summary>
        /// SKU holds ISO 8601 duration codes from 3 to 30 days, and "wycz" is the one entry that is
        /// not a duration.
        /// </summary>
        public static List<State> Durations = new List<State>
        {
            new State { SKU = "P3D", Name = "3 dni" },
            new State { SKU = "P5D", Name = "5 dni" },
            new State { SKU = "P7D", Name = "7 dni" },
            new State { SKU = "P10D", Name = "10 dni" },
            new State { SKU = "P14D", Name = "14 dni" },
            new State { SKU = "P20D", Name = "20 dni" },
            new State { SKU = "P30D", Name = "30 dni" },
            new State { SKU = "wycz", Name = "do wyczerpania" }
        };

        /// <summary>
        /// Id is the dispatch time in hours (24, 48 and so on up to 504), with 0 for the
        /// placeholder and 1 for the immediate option. Helper is a running position from 1 to 9,
        /// and the first two entries share 0.
        /// </summary>
        public static List<State> ListaWysylkaWCiagu { get; set; } = new List<State>
        {
            new State { Id = 0, Name = "Wybierz", Helper = 0 },
            new State { Id = 1, Name = "Natychmiast", Helper = 0 },
            new State { Id = 24, Name = "24 godzin", Helper = 1 },
            new State { Id = 48, Name = "2 dni", Helper = 2 },
            new State { Id = 72, Name = "3 dni", Helper = 3 },
            new State { Id = 96, Name = "4 dni", Helper = 4 },
            new State { Id = 120, Name = "5 dni", Helper = 5 },
            new State { Id = 168, Name = "7 dni", Helper = 6 },
            new State { Id = 240, Name = "10 dni", Helper = 7 },
            new State { Id = 336, Name = "14 dni", Helper = 8 },
            new State { Id = 504, Name = "21 dni", Helper = 9 }
        };

        public class ProductPrices
        {
            public int Id { get; set; }
            public decimal Price { get; set; }
        }

        public class NewParameters
        {
            public string Kategoria { get; set; }

            public List<AdditionalField> Fields { get; set; } = new List<AdditionalField>();
        }

        public class MessageProduckyzacja
        {
            public bool Error { get; set; }
            public string Message { get; set; }
        }

        public class PathCategory
        {
            public string Id { get; set; }
            public string Path { get; set; }
        }

        /// <summary>
        /// Starts empty and is shared by all instances because it is static.
        /// </summary>
        public static List<PathCategory> lPathCategories = new List<PathCategory>();

        #endregion

        /// <summary>
        /// Wartość możliwa do ustawienia, dla wszystkich produktów
        /// </summary>
        private enum Action
        {
            Zaznacz = 1,
            Odznacz = 2,
            DownloadField = 5
        };

        /// <summary>
        /// Typ komponentu aby ustawić prawidłowy komponent wyświetlania
        /// </summary>
        private enum typPola
        {
            TextBox, Combo, CheckBox
        }
    }
}
