/*
 * Decimal price levels, each except Zakupu with a Brutto counterpart; nothing here computes one
 * from the other.
 */
using System;

namespace emo.SharedCode.webAPI.Product
{
    public class Cena : ICloneable
    {
        public decimal Detal { get; set; }


        public decimal DetalBrutto { get; set; }


        public decimal Hurt { get; set; }


        public decimal Poziom3 { get; set; }


        public decimal Poziom4 { get; set; }


        public decimal Poziom5 { get; set; }


        public decimal HurtBrutto { get; set; }


        public decimal Promocja { get; set; }


        public decimal PromocjaBrutto { get; set; }


        public decimal Poziom3Brutto { get; set; }


        public decimal Poziom4Brutto { get; set; }


        public decimal Poziom5Brutto { get; set; }


        public decimal Zakupu { get; set; }


        /// <summary>
        /// MemberwiseClone makes a shallow copy, but since every field is a decimal value the copy
        /// shares no state with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
