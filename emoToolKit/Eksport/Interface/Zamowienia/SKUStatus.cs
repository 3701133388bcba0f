namespace emoToolKit.Eksport.Interface.Zamowienia
{
    /// <summary>Stan zamówienia w sklepie (Id) i jego identyfikator tekstowy (SKU) w sklepie.</summary>
    public class SKUStatus
    {
        public int Id { get; set; }
        public string SKU { get; set; }
    }
}
