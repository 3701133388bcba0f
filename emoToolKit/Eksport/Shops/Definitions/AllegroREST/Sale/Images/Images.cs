using System;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Images
{
    /// <summary>Odpowiedź na wysłanie obrazka (POST sale/images).</summary>
    public class Image
    {
        public string location { get; set; }
        public DateTime expiresAt { get; set; }
    }
}
