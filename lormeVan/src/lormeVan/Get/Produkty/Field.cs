/*
 * Defines three holders with no behaviour: Field and Ceny keep only strings, and
 * FastProductModelView keeps only decimals. Properties holds a Field as Pola and a Ceny as
 * Cenniki.
 */
namespace lormeVan.Get.Produkty
{
    public class Field
    {
        public string Nazwa { get; set; }
        public string Symbol { get; set; }
        public string Opis { get; set; }
        public string OpisSkrocony { get; set; }
        public string Producent { get; set; }
        public string innePole { get; set; }

        /// <summary>
        /// Waga and the size members are strings here, unlike the decimal Waga on AllegroViewModel,
        /// so an unset one is null and any value is held as text.
        /// </summary>
        public string Waga { get; set; }
        public string Nowosc { get; set; }
        public string Promocja { get; set; }
        public string Start { get; set; }
        public string Wyprzedaz { get; set; }
        public string Bestseller { get; set; }
        public string Dostawa { get; set; }
        public string Gabaryt { get; set; }
        public string Spedytor { get; set; }
        public string Zapowiedz { get; set; }
        public string Negocjacja { get; set; }
        public string GabarytWeight { get; set; }
        public string Minimalna { get; set; }
        public string DomyslnaJednostka { get; set; }
        public string PoleOpis { get; set; }
        public string Lokalizacja { get; set; }

        public string Szerokosc { get; set; }
        public string Wysokosc { get; set; }
        public string Glebokosc { get; set; }
        public string PoleDodatkowe1 { get; set; }
        public string PoleDodatkowe2 { get; set; }
        public string PoleDodatkowe3 { get; set; }
        public string PoleDodatkowe4 { get; set; }
    }

    public class FastProductModelView
    {
        /// <summary>
        /// All four members are non-nullable decimals, so an unset price or quantity reads as 0m,
        /// and Qty can hold a fractional amount such as 1.5.
        /// </summary>
        public decimal Price { get; set; }
        public decimal PromoPrice { get; set; }
        public decimal SRPPrice { get; set; }
        public decimal Qty { get; set; }
    }

    public class Ceny
    {
        public string CenaPromo { get; set; }
        public string Detal { get; set; }
        public string Hurt { get; set; }
        public string SRP { get; set; }
        /// <summary>
        /// Poziom3 to Poziom9 are separate string members, text like the rest of Ceny and null
        /// until assigned, so adding a level means adding a member.
        /// </summary>
        public string Poziom3 { get; set; }
        public string Poziom4 { get; set; }
        public string Poziom5 { get; set; }
        public string Poziom6 { get; set; }
        public string Poziom7 { get; set; }
        public string Poziom8 { get; set; }
        public string Poziom9 { get; set; }
    }
}
