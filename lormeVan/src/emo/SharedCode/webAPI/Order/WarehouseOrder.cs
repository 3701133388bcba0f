/*
 * Has the same members as ImportDokumentu.WarehouseOrder but is a distinct type, so values must be
 * copied between the two.
 */
namespace emo.SharedCode.webAPI.Order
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
