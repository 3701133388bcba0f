using System.Collections.Generic;

namespace emoToolKit.ERP.wyslij.stany
{
    /// <summary>Paczka stanów magazynowych wysyłana do sklepu (i raport wysłanych stanów).</summary>
    public class produkty
    {
        public List<produkt> Produkty { get; set; } = new List<produkt>();
    }

    /// <summary>Stan produktu w magazynie; Msg i Odebrano wypełnia wysyłka odpowiedzią sklepu.</summary>
    public class produkt
    {
        public string Id { get; set; }
        public string Symbol { get; set; }
        public string IdSklepu { get; set; }
        public string AtrybutId { get; set; }
        public string Magazyn { get; set; }
        public string NazwaMagazynu { get; set; }
        public string SymbolMagazynu { get; set; }
        public bool Mag_Glowny { get; set; }
        /// <summary>Stan w tym magazynie.</summary>
        public decimal Ilosc { get; set; }
        /// <summary>Stan produktu we wszystkich magazynach.</summary>
        public decimal IloscAll { get; set; }
        public decimal? StanWirtualny { get; set; }
        public decimal? StanFizyczny { get; set; }
        public string Cena { get; set; }
        public string CenaZakupu { get; set; }
        public bool Odebrano { get; set; }
        public string Msg { get; set; } = string.Empty;
    }
}
