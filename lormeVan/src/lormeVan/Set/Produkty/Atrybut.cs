/*
 * Holds a product attribute record: up to nine feature name and value pairs, plus its own price,
 * quantity, codes, dimensions and weight. It is linked to a product by a 64-bit number of the same
 * type as Produkt.Id.
 */
using System;
using System.Collections.Generic;

namespace lormeVan.Set.Produkty
{
    public class Atrybut
    {
        #region Właściwości
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Same Int64 type as Produkt.Id, so a product's id fits here without narrowing.
        /// </summary>
        public System.Int64 Produkt { get; set; }
        /// <summary>
        /// Names and values go in fixed pairs: Cecha with Wartosc, then Cecha2 with Wartosc2, up to
        /// Cecha9 with Wartosc9. A pair left unset stays null.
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
        /// Starts as null. Cena is a class, so one shared instance links the prices of every holder
        /// unless Clone is used.
        /// </summary>
        public Cena Cena { get; set; }
        public decimal Ilosc { get; set; }
        public string Symbol { get; set; }
        public string EAN { get; set; }
        /// <summary>
        /// Pole przechowuje id programu
        /// </summary>
        public int ProgramID { get; set; }
        public bool Sparowany { get; set; }
        public string SymbolSubiektGT { get; set; }
        public int A2S_ID { get; set; }
        public string Szerokosc { get; set; }
        public string Wysokosc { get; set; }
        public string Dlugosc { get; set; }
        public string ProductUrl { get; set; }
        public string PoleDodatkowe1 { get; set; }
        /// <summary>
        /// Starts as an empty list, so ids can be added without a null check.
        /// </summary>
        public List<int> CechyTowarow { get; set; } = new List<int>();
        public string DimensionUnit { get; set; }
        public decimal Waga { get; set; }
        #endregion      
    }
}
