/*
 * Translates document type codes. GetTypeDoc maps an incoming type number to an Id in the ModelTyp
 * table, and GetName turns such an Id into a display name by searching that table. ERPTyp is a
 * separate list of order status names that neither method reads. Both tables are public static
 * lists, built once before the class is first used and shared by every caller. Any change to
 * ModelTyp alters what GetName returns everywhere.
 */
using emoToolKit.Eksport.Interface.Status;
using System.Collections.Generic;
using System.Linq;

namespace subiekt2sklep.model
{
    public class TranslateType
    {
        /// <summary>
        /// Zwraca nazwę typu dokumentu
        /// </summary>
        /// <param name="typeDoc">typ dokumentu</param>
        /// <returns></returns>
        public static string GetName(int typeDoc)
        {
            // Linear search by Id that takes the first match, so a later entry with a duplicate Id
            // would never be found. Example: 16 finds "Raport dobowy". Names repeat across Ids,
            // such as "Zamówienie sprzedaży" for 4, 5, 10 and 17, so a name alone cannot identify
            // the Id it came from.
            ModelTypDoc found = ModelTyp.Where(type => type.Id == typeDoc).FirstOrDefault();
            if (found != null)
                return found.Name;
            // Any Id absent from ModelTyp, such as 0 or 99, gets this fallback name instead of
            // null or an exception.
            return "Zamówienie";
        }

        /// <summary>
        /// Tłumaczy typ dokumentu z erp na ID typu z modelu
        /// </summary>
        /// <param name="type">ID dokumentu z erp</param>
        /// <returns></returns>
        public static int GetTypeDoc(int type)
        {
            // The mapping uses its own fixed cases and never reads ModelTypDoc.ERPId. Codes 1 and
            // 2 both map to 1 (Paragon), and every result is an Id present in ModelTyp. For
            // example, GetName(GetTypeDoc(5)) traces 5 to 7 to "Faktura korygująca", and code 10
            // maps to 15, "Rachunek".
            switch (type)
            {
                case 1:
                    return 1;
                case 2:
                    return 1;
                case 3:
                    return 2;
                case 4:
                    return 8;
                case 5:
                    return 7;
                case 6:
                    return 10;
                case 7:
                    return 9;
                case 8:
                    return 11;
                case 9:
                    return 12;
                case 10:
                    return 15;
                case 11:
                    return 16;
                case 12:
                    return 4;
                case 13:
                    return 18;
                // Any code outside 1 to 13, including 0, negatives and 62, becomes 2, which
                // GetName reports as "Faktura VAT".
                default:
                    return 2;
            }
        }

        /// <summary>
        /// Statusy zamówień
        /// </summary>
        public static List<ShopStatus> ERPTyp = new List<ShopStatus>()
        {
            new ShopStatus(){Id = 1, Name = "Zamówienie"},
            new ShopStatus(){Id = 2, Name = "Anulowane"},
            new ShopStatus(){Id = 3, Name = "Niezrealizowane"},
            new ShopStatus(){Id = 4, Name = "Oczekujące na płatność"},
            new ShopStatus(){Id = 5, Name = "Płatność zdeponowana"},
            new ShopStatus(){Id = 6, Name = "Płatność odrzucona"},
            new ShopStatus(){Id = 7, Name = "Gotowe do wysyłki"},
            new ShopStatus(){Id = 8, Name = "Wysłane"},
            new ShopStatus(){Id = 9, Name = "Oczekiwanie na odbiór osobisty"},
            new ShopStatus(){Id = 10, Name = "Dostarczone"},
            new ShopStatus(){Id = 11, Name = "Zwrot"},
            new ShopStatus(){Id = 12, Name = "Reklamacja"},
            new ShopStatus(){Id = 13, Name = "Płatność otrzymana"}
        };

        /// <summary>
        /// Typy dokumentów
        /// </summary>
        public static List<ModelTypDoc> ModelTyp = new List<ModelTypDoc>()
        {
            new ModelTypDoc(){Id = 1, Name = "Paragon", ERPId = 1},
            new ModelTypDoc(){Id = 2, Name = "Faktura VAT", ERPId = 3},
            new ModelTypDoc(){Id = 3, Name = "Rezerwacja"},
            new ModelTypDoc(){Id = 4, Name = "Zamówienie sprzedaży"},
            new ModelTypDoc(){Id = 5, Name = "Zamówienie sprzedaży"},
            new ModelTypDoc(){Id = 6, Name = "Zamówienie zakupu"},
            new ModelTypDoc(){Id = 7, Name = "Faktura korygująca"},
            new ModelTypDoc(){Id = 8, Name = "Rachunek"},
            new ModelTypDoc(){Id=9, Name="Faktura korygująca do paragonu"},
            new ModelTypDoc(){Id=10, Name="Zamówienie sprzedaży"},
            new ModelTypDoc(){Id=11, Name="Zamówienie zakupu"},
            new ModelTypDoc(){Id=12, Name="Zamówienie zakupu"},
            new ModelTypDoc(){Id=13, Name="Raport"},
            new ModelTypDoc(){Id=14, Name="Paragon uproszczony"},
            new ModelTypDoc(){Id=15, Name="Rachunek", ERPId = 10},
            new ModelTypDoc(){Id=16, Name="Raport dobowy", ERPId = 62},
            new ModelTypDoc(){Id=17, Name="Zamówienie sprzedaży"},
            new ModelTypDoc(){Id=18, Name="Dostawa WE"}
        };

        /// <summary>
        /// Model opisujący typy dokumentów
        /// </summary>
        public class ModelTypDoc
        {
            /// <summary>
            /// Id typu dokumentu
            /// </summary>
            public int Id { get; set; }
            /// <summary>
            /// Nazwa typu dokumentu
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// Id typu dokumentu w ERP
            /// </summary>
            public int ERPId { get; set; } = 0;
        }
    }
}
