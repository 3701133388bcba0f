/*
 * Data shapes for product images sent to the shop, plus a check of whether a given web service
 * kind accepts image content as base64. An image record carries its file data as strings and its
 * content as raw bytes or base64 text. The shop's reply goes into a nested output object that
 * starts non-null. The raw bytes and the Image object are excluded from JSON, so only the base64
 * text travels when a record is serialised.
 */
using System.Collections.Generic;
using System.Drawing;

namespace emoToolKit.Eksport.Interface.Obrazki
{
    /// <summary>Zdjęcia produktów wysyłane do sklepu.</summary>
    public class HTTP
    {
        /// <summary>Wynik przyjęcia zdjęcia przez sklep.</summary>
        public class output
        {
            public bool Odebrano { get; set; }
            public string Id { get; set; } = string.Empty;
            public string Msg { get; set; } = string.Empty;
        }

        /// <summary>Zdjęcie produktu z danymi pliku (po_*) i treścią (imgByte albo base64).</summary>
        public class zdjecie
        {
            /// <summary>
            /// Numeric-looking defaults such as the product id, variant ids and po_Widok are stored
            /// as strings, "0" or "1", not as numbers.
            /// </summary>
            public string po_Produkt { get; set; } = "0";
            public string po_Symbol { get; set; } = string.Empty;
            public string po_KluczObcy { get; set; } = string.Empty;
            public string po_Nazwa { get; set; } = string.Empty;
            public string po_Opis { get; set; } = string.Empty;
            public string po_Plik { get; set; } = string.Empty;
            public string po_MIME { get; set; } = "image/jpeg";
            public string po_Size { get; set; } = string.Empty;
            public string po_Width { get; set; } = string.Empty;
            public string po_Height { get; set; } = string.Empty;
            public string po_Widok { get; set; } = "1";
            public string po_Zrodlo { get; set; } = string.Empty;
            public string nazwaProduktu { get; set; } = string.Empty;
            public string KodKreskowy { get; set; } = string.Empty;
            public string variantId { get; set; } = "0";
            public string cechaVariantId { get; set; } = "0";
            public bool glowne { get; set; }
            public string ImgDir { get; set; } = string.Empty;
            public string md5 { get; set; } = string.Empty;
            public string md5byte { get; set; } = string.Empty;
            public string base64 { get; set; } = string.Empty;
            [Newtonsoft.Json.JsonIgnore]
            public byte[] imgByte { get; set; }
            [Newtonsoft.Json.JsonIgnore]
            public Image Obrazek { get; set; }
            public output odebrane { get; set; } = new output();
        }
    }

    public static class MetodyPomocnicze
    {
        /// <summary>Webserwisy, które same pobierają zdjęcia spod adresu i nie przyjmują ich treści.</summary>
        private static readonly List<string> BezBase64 = new List<string> { "cCommerce", "Web2Api" };

        /// <summary>Czy webserwis danego rodzaju przyjmuje treść zdjęcia w base64.</summary>
        public static bool CheckBase64(string typWebserwisu)
        {
            // A null kind becomes an empty string, which is not on the list, so it counts as
            // accepting base64. The comparison is exact and case-sensitive, so "ccommerce" also
            // returns true.
            return !BezBase64.Contains(typWebserwisu ?? string.Empty);
        }
    }
}
