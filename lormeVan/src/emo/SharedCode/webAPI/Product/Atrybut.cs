/*
 * One variant record tied to a product through Produkt, with up to nine Cecha and Wartosc pairs,
 * stock, price, codes and dimensions. Only CechyTowarow has an initializer, so every string and
 * Cena stay null until set.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Product
{
    public class Atrybut
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public long Produkt { get; set; }
        /// <summary>
        /// The pairs run Cecha/Wartosc, then Cecha2/Wartosc2 through Cecha9/Wartosc9; the first
        /// pair has no suffix, so code that loops over the numbered names must handle it
        /// separately.
        /// </summary>
        public string Cecha { get; set; }
        public string Wartosc { get; set; }
        public string Cecha2 { get; set; }
        public string Wartosc2 { get; set; }
        public string Cecha3 { get; set; }
        public string Wartosc3 { get; set; }
        public string Cecha4 { get; set; }
        public string Wartosc4 { get; set; }
        public string Cecha5 { get; set; }
        public string Wartosc5 { get; set; }
        public string Cecha6 { get; set; }
        public string Wartosc6 { get; set; }
        public string Cecha7 { get; set; }
        public string Wartosc7 { get; set; }
        public string Cecha8 { get; set; }
        public string Wartosc8 { get; set; }
        public string Cecha9 { get; set; }
        public string Wartosc9 { get; set; }
        /// <summary>
        /// Null unless set, unlike Produkt.Ceny, which starts as a new Cena.
        /// </summary>
        public Cena Cena { get; set; }
        public decimal Ilosc { get; set; }
        public string Symbol { get; set; }
        public string EAN { get; set; }
        public int ProgramID { get; set; }
        public bool Sparowany { get; set; }
        public string SymbolSubiektGT { get; set; }
        public List<int> CechyTowarow { get; set; } = new List<int>();
        public int A2S_ID { get; set; }
        /// <summary>
        /// The dimensions are strings with a separate DimensionUnit, while Waga is a decimal.
        /// </summary>
        public string Szerokosc { get; set; }
        public string Wysokosc { get; set; }
        public string Dlugosc { get; set; }
        public string ProductUrl { get; set; }
        public string PoleDodatkowe1 { get; set; }
        public string DimensionUnit { get; set; }
        public decimal Waga { get; set; }
    }
}
