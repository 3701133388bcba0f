/*
 * Translates document type codes: GetTypeDoc turns an ERPTyp id into a ModelTyp id, and GetName
 * looks a ModelTyp id up to get its display name. ERPTyp and ModelTyp are public static lists
 * shared by every caller in the process, so adding to or changing them alters what GetName returns
 * everywhere.
 */
using emoToolKit.Eksport.Interface.Status;
using System.Collections.Generic;
using System.Linq;

namespace allegro_api.Models;

public class TranslateType
{
    /// <summary>
    /// Linear search by Id; an id absent from ModelTyp, such as 19, returns "Nieznany" instead of
    /// throwing.
    /// </summary>
    public static string GetName(int typeDoc)
    {
        ModelTypDoc selected = ModelTyp.Where(a => a.Id == typeDoc).FirstOrDefault();
        
        return selected != null?selected.Name:"Nieznany";
    }

    /// <summary>
    /// Each case 1–13 takes an ERPTyp id to the ModelTyp entry with the same name, e.g. 4 "Faktura
    /// zaliczkowa" gives 8 and 12 "MM" gives 4. Cases 1 and 2 both give 1.
    /// </summary>
    public static int GetTypeDoc(int type)
    {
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
            // Any value outside 1–13, including 0 and negatives, yields 2, the same result as case
            // 3.
            default:
                return 2;
        }
    }

    /// <summary>
    /// Ids 1–13 here are exactly the cases GetTypeDoc handles explicitly.
    /// </summary>
    public static List<ShopStatus> ERPTyp = new List<ShopStatus>()
    {
        new ShopStatus() { Id = 1, Name = "Paragon imienny" },
        new ShopStatus() { Id = 2, Name = "Paragon" },
        new ShopStatus() { Id = 3, Name = "Faktura sprzedaży" },
        new ShopStatus() { Id = 4, Name = "Faktura zaliczkowa" },
        new ShopStatus() { Id = 5, Name = "WZ" },
        new ShopStatus() { Id = 6, Name = "RW" },
        new ShopStatus() { Id = 7, Name = "Faktura zaliczkowa (końcowa)" },
        new ShopStatus() { Id = 8, Name = "Faktura detaliczna" },
        new ShopStatus() { Id = 9, Name = "Korygowanie WZ" },
        new ShopStatus() { Id = 10, Name = "Korekta Faktury" },
        new ShopStatus() { Id = 11, Name = "Faktura marża" },
        new ShopStatus() { Id = 12, Name = "MM" },
        new ShopStatus() { Id = 13, Name = "PW" }
    };

    /// <summary>
    /// ERPId is set only on ids 1, 2, 15 and 16; every other entry keeps the int default of 0.
    /// </summary>
    public static List<ModelTypDoc> ModelTyp = new List<ModelTypDoc>()
    {
        new ModelTypDoc() { Id = 1, Name = "Paragon" , ERPId = 1},
        new ModelTypDoc() { Id = 2, Name = "Faktura", ERPId = 3},
        new ModelTypDoc() { Id = 3, Name = "PZ" },
        new ModelTypDoc() { Id = 4, Name = "MM" },
        new ModelTypDoc() { Id = 5, Name = "Faktura sprzedaży (B2B)" },
        new ModelTypDoc() { Id = 6, Name = "Faktura zakupu (B2B)" },
        new ModelTypDoc() { Id = 7, Name = "WZ" },
        new ModelTypDoc() { Id = 8, Name = "Faktura zaliczkowa" },
        new ModelTypDoc() { Id = 9, Name = "Faktura zaliczkowa końcowa" },
        new ModelTypDoc() { Id = 10, Name = "RW" },
        new ModelTypDoc() { Id = 11, Name = "Faktura detaliczna" },
        new ModelTypDoc() { Id = 12, Name = "Korygowanie WZ" },
        new ModelTypDoc() { Id = 13, Name = "KP" },
        new ModelTypDoc() { Id = 14, Name = "KP (usunięcie)" },
        new ModelTypDoc() { Id = 15, Name = "Korekta Faktury",ERPId = 10 },
        new ModelTypDoc() { Id = 16, Name = "Faktura marża",ERPId = 62 },
        new ModelTypDoc() { Id = 17, Name = "Zamówienie do dostawcy"  },
        new ModelTypDoc() { Id = 18, Name = "PW"}
    };

    public class ModelTypDoc
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ERPId { get; set; }
    }
}
