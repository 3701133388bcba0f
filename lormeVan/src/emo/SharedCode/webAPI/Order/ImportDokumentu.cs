/*
 * The nested WarehouseOrder has the same members as the top-level WarehouseOrder but is a separate
 * type, so values must be copied between them. DaneW2S holds two ids and two flags that default to
 * false.
 */
namespace emo.SharedCode.webAPI.Order
{
    public class ImportDokumentu
    {
        public class WarehouseOrder
        {
            public string Nazwa { get; set; }
            public string Wykluczenia { get; set; }
            public int Magazyn { get; set; }
            public int Order { get; set; }
            public bool AlwaysMM { get; set; }
        }
    }

    public class DaneW2S
    {
        public int FirmaId { get; set; }
        public int UzytkownikId { get; set; }
        public bool PrzeliczajNaDomyslnaJednostke { get; set; }
        public bool PrzeliczajNaGlownaJednostke { get; set; }
    }
}
