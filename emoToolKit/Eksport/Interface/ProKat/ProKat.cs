namespace emoToolKit.Eksport.Interface.ProKat
{
    /// <summary>Przypisanie produktu (Symbol) do kategorii sklepu.</summary>
    public class ProKat
    {
        public int Produkt { get; set; }
        public string Symbol { get; set; } = string.Empty;
        /// <summary>Id kategorii w sklepie.</summary>
        public long Kategoria { get; set; }
        public string Nazwa { get; set; } = string.Empty;
        /// <summary>Ścieżka kategorii (od głównej).</summary>
        public string Tree { get; set; } = string.Empty;
        public string Poziom { get; set; } = string.Empty;
        public string KluczObcy { get; set; } = string.Empty;
    }
}
