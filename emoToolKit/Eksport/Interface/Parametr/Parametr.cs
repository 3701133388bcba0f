namespace emoToolKit.Eksport.Interface.Parametr
{
    /// <summary>Parametr (cecha) produktu pobrany ze sklepu; Eksport: zaznaczony do przeniesienia.</summary>
    public class Parametr
    {
        public string Symbol { get; set; } = string.Empty;
        public string Nazwa { get; set; } = string.Empty;
        public string Wartosc { get; set; } = string.Empty;
        public string Grupa { get; set; } = string.Empty;
        public bool Eksport { get; set; }
    }
}
